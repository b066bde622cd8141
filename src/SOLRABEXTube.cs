/*
 * Regenerates a tube mesh from two radii, height, side count, height segments and slice when Build
 * is called, then assigns it to the attached MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core {
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXTube : MonoBehaviour, IPrimitive {
        public float RadiusOne = 0.5f;
        public float RadiusTwo = 1f;
        public float Height = 3;
        public int Sides = 30;
        public int SegmentHeight;
        public float Slice;
		
        public void Build() {
            var filter = GetComponent<MeshFilter>();
            var mesh = filter.sharedMesh;
            if (mesh == null) {
                mesh = new Mesh();
            }
            // As with the torus, the shared mesh or a fresh one is passed as the target, and the
            // returned mesh is assigned.
            mesh = Primitives.Tube(RadiusOne, RadiusTwo, Height, Sides, SegmentHeight, Slice, mesh);
            filter.mesh = mesh;
        }
    }
}
