/*
 * Generates a multi-way stair mesh from the four step fields on Build and assigns it to the
 * MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXMultiWayStair : MonoBehaviour, IPrimitive
    {
        public float stepwidth = 0f;

        public float stepheight = 0f;

        public float stepdepth = 0f;

        public int stepcount = 0;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
            // Fields default to 0 and pass through unchanged; no existing mesh is passed.
            mesh = Primitives.MultiWayStair(stepwidth, stepheight, stepdepth, stepcount);
            mf.mesh = mesh;
        }
    }
}
