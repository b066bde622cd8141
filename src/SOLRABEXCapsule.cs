/*
 * Generates a capsule mesh from the radius, height and segment fields on each Build and sets it on
 * the MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXCapsule : MonoBehaviour, IPrimitive
    {
        public float Radius = 1.0f;
        public float Height = 2.0f;
        public int Sides = 12;
        public int SegmentHeight = 0;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
            mesh = Primitives.Capsule(Radius, Height, Sides, SegmentHeight, mesh);
            // Assigning MeshFilter.mesh makes the result the mesh this object renders.
            mf.mesh = mesh;
        }
    }
}
