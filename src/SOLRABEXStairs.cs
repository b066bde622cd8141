/*
 * Rebuilds a stair mesh from the public step settings and assigns it to the attached MeshFilter.
 * Field changes take effect only when Build runs.
 */
using UnityEngine;

namespace SOLRABEX.Core {
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXStairs : MonoBehaviour, IPrimitive {
        public float stepwidth = 5;
        public float stepheight = 1;
        public float stepdepth = 2;
        public int stepcount = 10;
        public float elevation;

        public void Build() {
            var filter = GetComponent<MeshFilter>();
            var mesh = filter.sharedMesh;
            if (mesh == null) {
                mesh = new Mesh();
            }
            // Passes the identity matrix, so no extra offset, rotation or scale is supplied.
            mesh = Primitives.Stair(stepwidth, stepheight, stepdepth, stepcount, Matrix4x4.identity, elevation);
            filter.mesh = mesh;
        }
    }
}
