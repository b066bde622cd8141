using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXPlane : MonoBehaviour, IPrimitive
    {
        public float width = 1.0f;
        public float length = 1.0f;
        public int widthSegment = 1;
        public int lengthSegment = 1;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
            // Passes null as the last argument, unlike Box, which hands the filter's mesh to the
            // generator.
            mesh = Primitives.Plane(width, length, widthSegment, lengthSegment, null);
            mf.mesh = mesh;
        }

    }

}
