using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static SOLRABEX.Core.Tests.MeshAssert;

namespace SOLRABEX.Core.Tests
{
    /// <summary>The rules that the generators rest on, called as the components call them.</summary>
    public class RuleTests
    {
        [Fact]
        public void SizesSegmentsAndSidesAreClamped()
        {
            // Sizes to 0..100, segments to at least 1.
            Mesh box = WellFormed(Primitives.Box(200, -1, 5, 0, -3, 0));
            Counts(box, 24, 12);
            Extents(box, new Vector3(-50, 0, -2.5f), new Vector3(50, 0, 2.5f));
            Extents(WellFormed(Primitives.Pyramid(2, 4, 150, 0, 0, 0)), new Vector3(-50, -2, -1), new Vector3(50, 2, 1));
            // Too few sides become three.
            Counts(WellFormed(Primitives.Cone(1, 1, 1, 1, 0)), 4 * 2 + 2 * 4, 3 * 2 + 3 * 2);
            Counts(WellFormed(Primitives.Cylinder(1, 0, 1, 1)), 4 * 2, 3 * 2 + 1 * 2);
        }

        [Fact]
        public void BoxMatrixMovesTheCentredBox()
        {
            // Turned 90 degrees about x, the box's height lies along z, centred on the translation.
            var matrix = Matrix4x4.TRS(new Vector3(10, 0, 0), Quaternion.Euler(90, 0, 0), Vector3.one);
            Mesh mesh = WellFormed(Primitives.Box(1, 2, 1, 0, 0, 0, matrix));
            Extents(mesh, new Vector3(9.5f, -0.5f, -1), new Vector3(10.5f, 0.5f, 1));
        }

        [Fact]
        public void TubeSliceLeavesTheAngleOpenAndClosesBothEnds()
        {
            Mesh mesh = WellFormed(Primitives.Tube(0.5f, 1, 3, 12, 1, 90));

            // 9 of 12 columns, their caps, and two end walls of two triangles each.
            Counts(mesh, 10 * 2 * 2 + 10 * 4 + 8, 9 * 2 * 2 + 9 * 4 + 4);
            Assert.DoesNotContain(mesh.vertices, p => p.x > 1e-3f && p.z < -1e-3f);
            UnitTangents(mesh);
            // The walls at 0 and 270 degrees face along z and along x.
            Vector3[] n = mesh.normals;
            Assert.All(n.Skip(n.Length - 8).Take(4), w => Assert.Equal(1, Math.Abs(w.z), 1e-3));
            Assert.All(n.Skip(n.Length - 4), w => Assert.Equal(1, Math.Abs(w.x), 1e-3));
        }

        static bool At(Mesh mesh, Vector3 point, Vector3 normal) =>
            mesh.triangles.Any(i => (mesh.vertices[i] - point).magnitude < 1e-3f && (mesh.normals[i] - normal).magnitude < 1e-3f);

        [Fact]
        public void SphereHemisphereAndHollowShell()
        {
            // Half cut away: the lower half stays, centred, with a lid facing up at the cut.
            Mesh half = WellFormed(Primitives.Sphere(1, 30, 0.5f, 0));
            Assert.Equal(-0.5, half.vertices.Min(p => p.y), 1e-3);
            Assert.Equal(0.5, half.vertices.Max(p => p.y), 1e-3);
            Assert.True(At(half, new Vector3(0, 0.5f, 0), Vector3.up));
            UnitTangents(half);

            // Hollow: an inner shell of radius 0.8 facing inward, joined to the outer one by a rim at the cut.
            Mesh hollow = WellFormed(Primitives.Sphere(1, 30, 0.5f, 0.8f));
            Assert.True(At(hollow, new Vector3(0, -0.5f, 0), -Vector3.up));
            Assert.True(At(hollow, new Vector3(0, -0.3f, 0), Vector3.up));
            Assert.True(At(hollow, new Vector3(0, 0.5f, 1), Vector3.up));
            Assert.True(At(hollow, new Vector3(0, 0.5f, 0.8f), Vector3.up));
            UnitTangents(hollow);
        }
    }
}
