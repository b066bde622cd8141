/*
 * On Build, generates a multi-way angled stair mesh from the step fields and floor count and
 * assigns it to the MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXMultiWayAngledStair : MonoBehaviour, IPrimitive
    {
        public float stepwidth = 0f;

        public float stepheight = 0f;

        public float stepdepth = 0f;

        public int stepcount = 0;

        public int floorCount = 0;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
            // All five fields start at 0 and are passed unchanged to
            // Primitives.MultiWayAngeledStair.
            mesh = Primitives.MultiWayAngeledStair(stepwidth, stepheight, stepdepth, stepcount, floorCount);
            mf.mesh = mesh;
        }
    }
}
