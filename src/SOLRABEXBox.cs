/*
 * Generates a box mesh from the size and segment fields on Build and assigns it to the MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXBox : MonoBehaviour, IPrimitive
    {
        public float Width = 1.0f;
        public float Height = 1.0f;
        public float Depth = 1.0f;
        public int SegmentWidth = 0;
        public int SegmentHeight = 0;
        public int SegmentDepth = 0;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            // Starts from the filter's shared mesh, or a new Mesh if it has none, and hands it to
            // Primitives.Box.
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
            mesh = Primitives.Box(Width, Height, Depth, SegmentWidth, SegmentHeight, SegmentDepth, mesh);
            mf.mesh = mesh;
        }
    }
}
