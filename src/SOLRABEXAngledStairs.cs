/*
 * Generates a stair mesh from the four step fields when Build runs and installs it on this
 * object's MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    /// <summary>
    /// Unity adds both required components, so GetComponent in Build finds a filter.
    /// </summary>
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXAngledStairs : MonoBehaviour, IPrimitive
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
            mesh = Primitives.AngeledStair(stepwidth, stepheight, stepdepth, stepcount, Matrix4x4.identity);
            mf.mesh = mesh;
        }
    }
}
