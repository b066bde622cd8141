using UnityEngine;

namespace SOLRABEX.Core
{
	public class SOLRABEXPrimitiveHelper
	{
		/// <summary>
		/// Gives every vertex a tangent for normal mapping: the direction in which the texture's u
		/// grows across its triangles, made orthogonal to the vertex normal. w is +1 or -1 by the
		/// handedness of the uv mapping. Needs the vertices, uv, triangles and normals set first.
		/// </summary>
		public static void CalculateTangents(Mesh mesh)
		{
			Vector3[] vertices = mesh.vertices;
			Vector3[] normals  = mesh.normals;
			Vector2[] uv       = mesh.uv;
			int[]     triangle = mesh.triangles;

			var uDir = new Vector3[vertices.Length];
			var vDir = new Vector3[vertices.Length];

			for (int i = 0; i < triangle.Length; i += 3)
			{
				int a = triangle[i], b = triangle[i + 1], c = triangle[i + 2];

				Vector3 e1 = vertices[b] - vertices[a];
				Vector3 e2 = vertices[c] - vertices[a];
				Vector2 t1 = uv[b] - uv[a];
				Vector2 t2 = uv[c] - uv[a];

				// A triangle whose uvs have no area has no u direction and adds nothing.
				float det = t1.x * t2.y - t2.x * t1.y;
				if (det == 0f)
					continue;

				Vector3 u = (e1 * t2.y - e2 * t1.y) / det;
				Vector3 v = (e2 * t1.x - e1 * t2.x) / det;

				uDir[a] += u; uDir[b] += u; uDir[c] += u;
				vDir[a] += v; vDir[b] += v; vDir[c] += v;
			}

			var tangents = new Vector4[vertices.Length];

			for (int i = 0; i < vertices.Length; i++)
			{
				Vector3 n = normals[i];
				// Gram-Schmidt: take out the part along the normal, then normalise.
				Vector3 t = (uDir[i] - n * Vector3.Dot(n, uDir[i])).normalized;
				// A vertex that only triangles without area use (a pole, an apex) has no u
				// direction: any direction across its normal serves.
				if (t == Vector3.zero)
					t = Vector3.Cross(n, n.y * n.y < 0.5f ? Vector3.up : new Vector3(1, 0, 0)).normalized;
				float   w = Vector3.Dot(Vector3.Cross(n, t), vDir[i]) < 0f ? -1f : 1f;

				tangents[i] = new Vector4(t.x, t.y, t.z, w);
			}

			mesh.tangents = tangents;
		}

		/// <summary>
		/// Maps the direction of p to texture space: u from the longitude around Y, v from the
		/// latitude, 0 at the bottom pole, 0.5 on the equator and 1 at the top pole.
		/// </summary>
		public static Vector2 GetSphericalUV(Vector3 p)
		{
			Vector3 d = p.normalized;

			float u = 0.5f + Mathf.Atan2(d.x, d.z) / (2 * Mathf.PI);
			float v = 0.5f + Mathf.Asin(Mathf.Clamp(d.y, -1f, 1f)) / Mathf.PI;

			return new Vector2(u, v);
		}
	}
}
