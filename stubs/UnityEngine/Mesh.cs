// Stand-in for the Unity engine's Mesh and CombineInstance: keeps the mesh data and does the work that
// SOLRABEX.Core asks of it; it draws nothing. An array that was never set reads as empty, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector3[] m_Normals = new Vector3[0];
        Vector2[] m_Uv = new Vector2[0];
        Vector4[] m_Tangents = new Vector4[0];
        List<int[]> m_SubMeshes = new List<int[]>();

        public Vector3[] vertices { get => m_Vertices; set => m_Vertices = value ?? new Vector3[0]; }
        public Vector3[] normals { get => m_Normals; set => m_Normals = value ?? new Vector3[0]; }
        public Vector2[] uv { get => m_Uv; set => m_Uv = value ?? new Vector2[0]; }
        public Vector4[] tangents { get => m_Tangents; set => m_Tangents = value ?? new Vector4[0]; }

        /// <summary>The indices of every submesh in turn; setting them leaves one submesh.</summary>
        public int[] triangles
        {
            get
            {
                var all = new List<int>();
                foreach (int[] sub in m_SubMeshes) all.AddRange(sub);
                return all.ToArray();
            }
            set => m_SubMeshes = new List<int[]> { value ?? new int[0] };
        }

        public int subMeshCount => m_SubMeshes.Count;

        public void Clear()
        {
            m_Vertices = new Vector3[0];
            m_Normals = new Vector3[0];
            m_Uv = new Vector2[0];
            m_Tangents = new Vector4[0];
            m_SubMeshes.Clear();
        }

        /// <summary>Each vertex gets the normalised sum of the face normals of the triangles that use it.</summary>
        public void RecalculateNormals()
        {
            var n = new Vector3[m_Vertices.Length];
            int[] t = triangles;
            for (int i = 0; i + 2 < t.Length; i += 3)
            {
                Vector3 a = m_Vertices[t[i]], b = m_Vertices[t[i + 1]], c = m_Vertices[t[i + 2]];
                Vector3 face = Vector3.Cross(b - a, c - a);
                n[t[i]] += face;
                n[t[i + 1]] += face;
                n[t[i + 2]] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i].Normalize();
            m_Normals = n;
        }

        // Bounds, optimisation and dynamic buffers belong to the renderer; the mesh data stays as it is.
        public void RecalculateBounds() { }
        public void Optimize() { }
        public void MarkDynamic() { }

        /// <summary>
        /// Appends every instance's vertices, normals, uv and tangents and offsets its triangles; with
        /// useMatrices each instance is moved by its transform; without mergeSubMeshes each instance
        /// becomes a submesh of its own.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var v = new List<Vector3>();
            var n = new List<Vector3>();
            var uv = new List<Vector2>();
            var tan = new List<Vector4>();
            var subs = new List<int[]>();
            foreach (CombineInstance ci in combine)
            {
                Mesh m = ci.mesh;
                int offset = v.Count;
                foreach (Vector3 p in m.vertices) v.Add(useMatrices ? ci.transform.MultiplyPoint(p) : p);
                foreach (Vector3 d in m.normals) n.Add(useMatrices ? ci.transform.MultiplyVector(d).normalized : d);
                uv.AddRange(m.uv);
                foreach (Vector4 t in m.tangents)
                {
                    Vector3 d = new Vector3(t.x, t.y, t.z);
                    if (useMatrices) d = ci.transform.MultiplyVector(d).normalized;
                    tan.Add(new Vector4(d.x, d.y, d.z, t.w));
                }
                int[] tri = m.triangles;
                for (int i = 0; i < tri.Length; i++) tri[i] += offset;
                subs.Add(tri);
            }
            m_Vertices = v.ToArray();
            m_Normals = n.ToArray();
            m_Uv = uv.ToArray();
            m_Tangents = tan.ToArray();
            m_SubMeshes = subs;
            if (mergeSubMeshes) triangles = triangles; // all submeshes' indices, set as one
        }
    }
}
