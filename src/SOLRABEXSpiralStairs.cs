/*
 * Generates a spiral stair mesh from step size, step count and two offset fields on Build and
 * assigns it to the MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXSpiralStairs : MonoBehaviour, IPrimitive
    {
        public float stepwidth = 10f;

        public float stepheight = 1f;

        public float stepdepth = 2f;

        public int stepcount = 35;

        public float offset = 5f;

        public float offsetMargin = 2f;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
            // Only the six fields are passed; the returned mesh is what the filter gets.
            mesh = Primitives.SpiralStairs(stepwidth, stepheight, stepdepth, stepcount, offset, offsetMargin);
            mf.mesh = mesh;
        }
    }
}
