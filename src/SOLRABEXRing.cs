/*
 * Generates a ring mesh from two radii and a segment count on Build and assigns it to the
 * MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXRing : MonoBehaviour, IPrimitive
    {
        public float RadiusOne = 2.0f;
        /// <summary>
        /// Defaults are 2 and 3, passed to Primitives.Ring in that order.
        /// </summary>
        public float RadiusTwo = 3.0f;
        public int Segments = 24;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
            mesh = Primitives.Ring(RadiusOne, RadiusTwo, Segments, mesh);
            mf.mesh = mesh;
        }
    }
}
