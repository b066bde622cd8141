/*
 * Regenerates a torus mesh from two radii and two segment counts when Build is called, then
 * assigns the result to the attached MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core {
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXTorus : MonoBehaviour, IPrimitive {
        public float RadiusOne = 1;
        public float RadiusTwo = 0.5f;
        public int SegmentOne = 28;
        public int SegmentTwo = 12;
		
        public void Build() {
            var filter = GetComponent<MeshFilter>();
            var mesh = filter.sharedMesh;
            if (mesh == null) {
                mesh = new Mesh();
            }
            // The shared mesh, or a new one if none is set, is passed in, and the returned mesh is
            // what gets assigned.
            mesh = Primitives.Torus(RadiusOne, RadiusTwo, SegmentOne, SegmentTwo, mesh);
            filter.mesh = mesh;
        }
    }
}
