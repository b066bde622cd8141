/*
 * Builds a stair mesh through the same Primitives.AngeledStair call used by SOLRABEXAngledStairs.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
	public class SOLRABEXStair : MonoBehaviour, IPrimitive
    {
		
		public float length = 1f;
		public float width = 1f;
		public float height = 1f;
		public int count = 1;
		
		public void Build ()
		{
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }

            // length fills the slot where SOLRABEXAngledStairs passes stepdepth, after width and
            // height.
            mesh = Primitives.AngeledStair(width, height, length, count, Matrix4x4.identity);
            mf.mesh = mesh;
        }
    }
}
