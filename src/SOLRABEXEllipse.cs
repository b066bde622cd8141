/*
 * Generates an ellipse mesh from two radii and a segment count on Build and assigns it to the
 * MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXEllipse : MonoBehaviour, IPrimitive
    {
        public float RadiusOne = 2.0f;

        public float RadiusTwo = 1.0f;

        public int Segments = 45;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }

            // RadiusOne and RadiusTwo go in that order, defaulting to 2 and 1.
            mesh = Primitives.Ellipse(RadiusOne, RadiusTwo, Segments, mesh);
            mf.mesh = mesh;
        }
    }
}
