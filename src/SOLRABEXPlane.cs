/*
 * Generates a plane mesh from width, length and per-axis segment counts on Build and assigns it to
 * the MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXPlane : MonoBehaviour, IPrimitive
    {
        public float width = 1.0f;
        public float length = 1.0f;
        /// <summary>
        /// Segment counts default to 1, unlike the zero defaults on Box.
        /// </summary>
        public int widthSegment = 1;
        public int lengthSegment = 1;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
            mesh = Primitives.Plane(width, length, widthSegment, lengthSegment, mesh);
            mf.mesh = mesh;
        }

    }

}
