using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXSphere : MonoBehaviour, IPrimitive
    {
        public float Radius = 1.0f;

        public int Segments = 30;

        /// <summary>
        /// Both fields are private and never assigned in this class, so Build always passes 1 (the
        /// whole sphere) and 0 (not hollow); Unity does not show them in the inspector.
        /// </summary>
        private float HemiSphere = 1f;
        private float InternalRadius = 0f;
        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }

            mesh = Primitives.Sphere(Radius, Segments, HemiSphere, InternalRadius, mesh);
            mf.mesh = mesh;
        }
    }
}
