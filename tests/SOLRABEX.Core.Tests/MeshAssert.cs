using System;
using System.Linq;
using SOLRABEX.Core;
using UnityEngine;
using Xunit;

namespace SOLRABEX.Core.Tests
{
    /// <summary>Joins a component as the host does and checks the meshes it makes.</summary>
    static class MeshAssert
    {
        /// <summary>A GameObject with the component added, as the host adds it.</summary>
        public static T Add<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

        /// <summary>Calls Build through IPrimitive, as the host does, and returns the object's mesh.</summary>
        public static Mesh Build(Component component)
        {
            component.GetComponent<IPrimitive>().Build();
            return WellFormed(component.GetComponent<MeshFilter>().sharedMesh);
        }

        /// <summary>Whole triangles, every index in range, one normal, uv and tangent a vertex.</summary>
        public static Mesh WellFormed(Mesh mesh)
        {
            Assert.NotNull(mesh);
            int[] triangles = mesh.triangles;
            Assert.Equal(0, triangles.Length % 3);
            Assert.All(triangles, i => Assert.InRange(i, 0, mesh.vertices.Length - 1));
            Assert.Equal(mesh.vertices.Length, mesh.normals.Length);
            Assert.Equal(mesh.vertices.Length, mesh.uv.Length);
            Assert.Equal(mesh.vertices.Length, mesh.tangents.Length);
            return mesh;
        }

        public static void Counts(Mesh mesh, int vertices, int triangles)
        {
            Assert.Equal(vertices, mesh.vertices.Length);
            Assert.Equal(triangles, mesh.triangles.Length / 3);
        }

        /// <summary>The corners of the box around the vertices that the triangles use.</summary>
        public static void Extents(Mesh mesh, Vector3 min, Vector3 max)
        {
            Vector3[] v = mesh.triangles.Distinct().Select(i => mesh.vertices[i]).ToArray();
            Near(min, new Vector3(v.Min(p => p.x), v.Min(p => p.y), v.Min(p => p.z)));
            Near(max, new Vector3(v.Max(p => p.x), v.Max(p => p.y), v.Max(p => p.z)));
        }

        public static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.Equal(expected.x, actual.x, 1e-3);
            Assert.Equal(expected.y, actual.y, 1e-3);
            Assert.Equal(expected.z, actual.z, 1e-3);
        }

        /// <summary>Every vertex that a triangle uses has a unit normal and a unit tangent across it, w = ±1.</summary>
        public static void UnitTangents(Mesh mesh)
        {
            foreach (int i in mesh.triangles.Distinct())
            {
                Vector3 n = mesh.normals[i];
                Vector4 t4 = mesh.tangents[i];
                var t = new Vector3(t4.x, t4.y, t4.z);
                Assert.Equal(1, n.magnitude, 1e-3);
                Assert.Equal(1, t.magnitude, 1e-3);
                Assert.Equal(0, Vector3.Dot(n, t), 1e-3);
                Assert.Equal(1, Math.Abs(t4.w));
            }
        }
    }
}
