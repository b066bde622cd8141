/*
 * Generates a cylinder mesh from segment counts, radius and height whenever Build runs and assigns
 * it to the MeshFilter.
 */
using UnityEngine;

namespace SOLRABEX.Core
{
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class SOLRABEXCylinder : MonoBehaviour, IPrimitive
    {
		public int radialSegments = 8;
		public int heightSegments = 2;
		public float radius = 0.5f;
		public float height = 1.0f;

        public void Build()
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null) { mesh = new Mesh(); }
			// Segment counts are passed before radius and height here.
			mesh = Primitives.Cylinder(radialSegments, heightSegments, radius, height, mesh);
            mf.mesh = mesh;
        }
    }
}
