/*
 * Generates a pyramid mesh from size and per-axis segment fields on Build and assigns it to the
 * MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXPyramid : MonoBehaviour, IPrimitive
    {
        public float Width = 2.0f;
        public float Height = 4.0f;
        public float Depth = 3.0f;
        public int SegmentWidth = 0;
        public int SegmentHeight = 0;
        public int SegmentDepth = 0;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            // The filter's shared mesh, or a new one if null, goes to Primitives.Pyramid.
            if (mesh == null) { mesh = new Mesh(); }
            mesh = Primitives.Pyramid(Width, Height, Depth, SegmentWidth, SegmentHeight, SegmentDepth, mesh);
            mf.mesh = mesh;
        }
    }
}
