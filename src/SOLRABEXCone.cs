/*
 * Generates a cone mesh on Build from two radii, a height, and side and segment counts, and sets
 * it on the MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXCone : MonoBehaviour, IPrimitive
    {
        public float RadiusOne = 1.5f;
        /// <summary>
        /// Defaults are 1.5 and 0, passed to Primitives.Cone in that order.
        /// </summary>
        public float RadiusTwo = 0.0f;
        public float Height = 2.7f;
        public int Sides = 27;
        public int SegmentHeight = 0;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
            mesh = Primitives.Cone(RadiusOne, RadiusTwo, Height, Sides, SegmentHeight, mesh);
            mf.mesh = mesh;
        }
    }
}
