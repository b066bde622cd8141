/*
 * Each test sets a component's public fields, builds it and checks the mesh it made: the vertex
 * and triangle counts, the min and max corners, and for some shapes also the normals, tangents, uv
 * or the radius of every vertex. The expected counts are products of the settings, so any change
 * to how a component lays out its segments or boxes must be matched here. The door and window
 * tests rebuild one component with different types and check which named child GameObjects remain,
 * what meshes they carry and where they sit.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static SOLRABEX.Core.Tests.MeshAssert;

namespace SOLRABEX.Core.Tests
{
    /// <summary>One test a component, joined as the host joins it: added, fields set, Build called.</summary>
    public class ComponentTests
    {
        /// <summary>
        /// Distance from the Y axis, ignoring height; the round shapes are checked against their
        /// radii with it.
        /// </summary>
        static float Horizontal(Vector3 p) => (float)Math.Sqrt(p.x * p.x + p.z * p.z);

        [Fact]
        public void Plane()
        {
            var plane = Add<SOLRABEXPlane>();
            plane.width = 2; plane.length = 4; plane.widthSegment = 2; plane.lengthSegment = 3;
            Mesh mesh = Build(plane);

            // Two by three segments give (2 + 1) × (3 + 1) = 12 grid vertices and 2 × 3 × 2 = 12
            // triangles.
            Counts(mesh, 12, 12);
            // The plane lies flat at y = 0 and is centred: half the width each way on x, half the
            // length each way on z.
            Extents(mesh, new Vector3(-1, 0, -2), new Vector3(1, 0, 2));
            Assert.All(mesh.normals, n => Near(Vector3.up, n));
            // u grows along +x and v along +z, which is left of normal x tangent.
            Assert.All(mesh.tangents, t => { Near(new Vector3(1, 0, 0), new Vector3(t.x, t.y, t.z)); Assert.Equal(-1, t.w); });
        }

        [Fact]
        public void Box()
        {
            var box = Add<SOLRABEXBox>();
            box.Width = 2; box.Height = 3; box.Depth = 4;
            Mesh mesh = Build(box);

            // 24 vertices and 12 triangles are six faces of four vertices and two triangles each;
            // the box is centred, so each extent is half its size.
            Counts(mesh, 24, 12);
            Extents(mesh, new Vector3(-1, -1.5f, -2), new Vector3(1, 1.5f, 2));
            // Every face is wound outward.
            for (int i = 0; i < mesh.vertices.Length; i++)
                Assert.True(Vector3.Dot(mesh.normals[i], mesh.vertices[i]) > 0);
            UnitTangents(mesh);
        }

        [Fact]
        public void Capsule()
        {
            var capsule = Add<SOLRABEXCapsule>();
            capsule.Radius = 1; capsule.Height = 2; capsule.Sides = 12; capsule.SegmentHeight = 1;
            Mesh mesh = Build(capsule);

            // 12 sides give 13 rings of 13 (one ring twice) and a body of 13 columns of 2.
            Counts(mesh, 13 * 13 + 13 + 13 * 2, (12 * 12 * 6 + 12 * 6) / 3);
            // The capsule stands on y = 0: a body of Height 2 plus two caps of Radius 1 puts its
            // top at 4.
            Extents(mesh, new Vector3(-1, 0, -1), new Vector3(1, 4, 1));
            UnitTangents(mesh);
            // v is 0 at the bottom pole, 1 at the top and rises with height through caps and body.
            int[] byHeight = Enumerable.Range(0, mesh.vertices.Length).OrderBy(i => mesh.vertices[i].y).ToArray();
            // Sorting the vertex indices by height lets the loop below walk v from the lowest
            // vertex to the highest; the 1e-4 slack allows for rounding where rings meet.
            Assert.Equal(0, mesh.uv[byHeight[0]].y, 1e-3);
            Assert.Equal(1, mesh.uv[byHeight[^1]].y, 1e-3);
            for (int k = 1; k < byHeight.Length; k++)
                Assert.True(mesh.uv[byHeight[k]].y >= mesh.uv[byHeight[k - 1]].y - 1e-4f);
        }

        [Fact]
        public void Cone()
        {
            var cone = Add<SOLRABEXCone>();
            cone.RadiusOne = 1.5f; cone.RadiusTwo = 0.5f; cone.Height = 2; cone.Sides = 4;
            Mesh mesh = Build(cone);

            Counts(mesh, 5 * 2 + 2 * 5, 4 * 2 + 4 * 2);
            // The cone is centred on y = 0, so Height 2 spans -1 to 1, and the wider RadiusOne
            // sets the x and z extents.
            Extents(mesh, new Vector3(-1.5f, -1, -1.5f), new Vector3(1.5f, 1, 1.5f));
            // Every top vertex must lie within RadiusTwo, with 0.001 slack for rounding.
            Assert.All(mesh.vertices.Where(p => p.y > 0.999f), p => Assert.True(Horizontal(p) < 0.501f));
        }

        [Fact]
        public void Cylinder()
        {
            var cylinder = Add<SOLRABEXCylinder>();
            cylinder.radialSegments = 8; cylinder.heightSegments = 2; cylinder.radius = 0.5f; cylinder.height = 1;
            Mesh mesh = Build(cylinder);

            // Side quads plus a fan of radialSegments - 2 triangles on each cap.
            Counts(mesh, 9 * 3, 8 * 2 * 2 + 6 * 2);
            // Unlike the cone and the tube, the cylinder stands on y = 0 rather than being
            // centred.
            Extents(mesh, new Vector3(-0.5f, 0, -0.5f), new Vector3(0.5f, 1, 0.5f));
        }

        [Fact]
        public void Ellipse()
        {
            var ellipse = Add<SOLRABEXEllipse>();
            ellipse.RadiusOne = 2; ellipse.RadiusTwo = 1; ellipse.Segments = 4;
            Mesh mesh = Build(ellipse);

            // Segments + 1 vertices and one triangle per segment; RadiusOne spans x and RadiusTwo
            // spans z.
            Counts(mesh, 5, 4);
            Extents(mesh, new Vector3(-2, 0, -1), new Vector3(2, 0, 1));
        }

        [Fact]
        public void Pyramid()
        {
            var pyramid = Add<SOLRABEXPyramid>();
            pyramid.Width = 2; pyramid.Height = 4; pyramid.Depth = 3;
            Mesh mesh = Build(pyramid);

            Counts(mesh, 20, 10);
            // Depth runs along x, width along z; the apex stands over the centre.
            Extents(mesh, new Vector3(-1.5f, -2, -1), new Vector3(1.5f, 2, 1));
            Assert.Contains(mesh.vertices, p => (p - new Vector3(0, 2, 0)).magnitude < 1e-4f);
        }

        [Fact]
        public void Ring()
        {
            var ring = Add<SOLRABEXRing>();
            ring.RadiusOne = 2; ring.RadiusTwo = 3; ring.Segments = 24;
            Mesh mesh = Build(ring);

            // Two vertices and two triangles per segment: 48 of each for 24 segments.
            Counts(mesh, 48, 48);
            // Vertices alternate between the radii: even indices lie on RadiusOne, odd ones on
            // RadiusTwo.
            for (int i = 0; i < mesh.vertices.Length; i++)
                Assert.Equal(i % 2 == 0 ? 2 : 3, Horizontal(mesh.vertices[i]), 1e-3);
        }

        [Fact]
        public void Sphere()
        {
            var sphere = Add<SOLRABEXSphere>();
            sphere.Radius = 2; sphere.Segments = 30;
            Mesh mesh = Build(sphere);

            // Only vertices that some triangle uses are checked for lying at Radius 2; any unused
            // vertex is not checked.
            Assert.All(mesh.triangles, i => Assert.Equal(2, mesh.vertices[i].magnitude, 1e-3));
            Assert.Equal(-2, mesh.vertices.Min(p => p.y), 1e-3);
            Assert.Equal(2, mesh.vertices.Max(p => p.y), 1e-3);
            UnitTangents(mesh);
        }

        [Fact]
        public void Torus()
        {
            var torus = Add<SOLRABEXTorus>();
            torus.RadiusOne = 1; torus.RadiusTwo = 0.5f; torus.SegmentOne = 28; torus.SegmentTwo = 12;
            Mesh mesh = Build(torus);

            // SegmentOne and SegmentTwo each gain one closing vertex, giving 29 × 13 vertices;
            // each of the 28 × 12 grid cells is two triangles.
            Counts(mesh, 29 * 13, 2 * 28 * 12);
            // Every vertex lies on the tube around the unit circle (each ring turned half a segment
            // to its chord), lowered so its top is at y = 0.
            Assert.All(mesh.vertices, p =>
                Assert.Equal(0.5f, new Vector3(Horizontal(p) - 1, p.y + 0.5f, 0).magnitude, 1e-2));
            Assert.Equal(0, mesh.vertices.Max(p => p.y), 1e-3);
        }

        [Fact]
        public void Tube()
        {
            var tube = Add<SOLRABEXTube>();
            tube.RadiusOne = 0.5f; tube.RadiusTwo = 1; tube.Height = 3; tube.Sides = 4;
            Mesh mesh = Build(tube);

            Counts(mesh, 5 * 2 * 2 + 5 * 4, 4 * 2 * 2 + 4 * 4);
            Extents(mesh, new Vector3(-1, -1.5f, -1), new Vector3(1, 1.5f, 1));
            // Every vertex sits on the inner radius 0.5 or the outer radius 1, never between them.
            Assert.All(mesh.vertices, p => Assert.True(Math.Abs(Horizontal(p) - 0.5f) < 1e-3 || Math.Abs(Horizontal(p) - 1) < 1e-3));
            UnitTangents(mesh);
        }

        [Fact]
        public void Stairs()
        {
            var stairs = Add<SOLRABEXStairs>();
            stairs.stepwidth = 2; stairs.stepheight = 0.5f; stairs.stepdepth = 1; stairs.stepcount = 4; stairs.elevation = 1;
            Mesh mesh = Build(stairs);

            // Four steps take five boxes' worth of vertices and triangles, at 24 and 12 per box.
            Counts(mesh, 24 * 5, 12 * 5);
            // The sides and the first riser reach down by the elevation.
            Extents(mesh, new Vector3(-1, -1, 0), new Vector3(1, 2, 4));
            UnitTangents(mesh);
        }

        [Fact]
        public void AngledStairs()
        {
            var angled = Add<SOLRABEXAngledStairs>();
            angled.stepwidth = 2; angled.stepheight = 0.5f; angled.stepdepth = 1; angled.stepcount = 4;
            Mesh mesh = Build(angled);
            // These are the same five boxes as the straight stairs; with no elevation set, the
            // bottom stays at y = 0.
            Counts(mesh, 24 * 5, 12 * 5);
            Extents(mesh, new Vector3(-1, 0, 0), new Vector3(1, 2, 4));

            // SOLRABEXStair hands length on as the step depth and width as the step width.
            var stair = Add<SOLRABEXStair>();
            stair.length = 2; stair.width = 3; stair.height = 0.5f; stair.count = 2;
            // Two steps of height 0.5 reach y = 1, two of depth 2 reach z = 4, and width 3 spans
            // ±1.5.
            Extents(Build(stair), new Vector3(-1.5f, 0, 0), new Vector3(1.5f, 1, 4));
        }

        [Fact]
        public void MultiWayStair()
        {
            var stair = Add<SOLRABEXMultiWayStair>();
            stair.stepwidth = 2; stair.stepheight = 1; stair.stepdepth = 1; stair.stepcount = 3;
            Mesh mesh = Build(stair);

            // Two flights of four boxes each, for three steps, are merged into a single submesh.
            Counts(mesh, 2 * 24 * 4, 2 * 12 * 4);
            Assert.Equal(1, mesh.subMeshCount);
            // The second flight, turned about and set one width aside, climbs back from the top
            // of the first flight's last step to 5.
            Extents(mesh, new Vector3(-3, 0, 0), new Vector3(1, 5, 3));
            // Indices from 96 on name the second flight's vertices, which must sit in the band one
            // width to the left of the first flight.
            Assert.All(mesh.triangles.Where(i => i >= 24 * 4), i => Assert.InRange(mesh.vertices[i].x, -3.001f, -0.999f));
        }

        [Fact]
        public void MultiWayAngledStairTwoFloors()
        {
            var stair = Add<SOLRABEXMultiWayAngledStair>();
            stair.stepwidth = 2; stair.stepheight = 1; stair.stepdepth = 1; stair.stepcount = 3; stair.floorCount = 2;
            Mesh mesh = Build(stair);

            // Two floors of two flights each make four flights of four boxes.
            Counts(mesh, 4 * 24 * 4, 4 * 12 * 4);
            Extents(mesh, new Vector3(-3, 0, 0), new Vector3(1, 9, 3));
        }

        [Fact]
        public void SpiralStairs()
        {
            var spiral = Add<SOLRABEXSpiralStairs>();
            spiral.stepcount = 10;
            Mesh mesh = Build(spiral);

            // Ten steps take 11 boxes of 24 vertices, and vertices[9 * 24] is the first vertex of
            // the tenth.
            Counts(mesh, 24 * 11, 12 * 11);
            // Each step turns 10 degrees about Y: the tenth step's inner front corner has turned 90.
            Near(new Vector3(5, 0, 0), mesh.vertices[0]);
            Near(new Vector3(0, 9, -5), mesh.vertices[9 * 24]);
            Assert.Equal(10, mesh.vertices.Max(p => p.y), 1e-3);
        }

        /// <summary>
        /// Enumerating a transform lists its direct children, so this gives their names in
        /// hierarchy order.
        /// </summary>
        static string[] Children(Component c) => c.transform.Cast<Transform>().Select(t => t.gameObject.name).ToArray();

        /// <summary>
        /// A missing child makes FindChild return null, so this fails with a null reference before
        /// any assertion on the mesh.
        /// </summary>
        static Mesh ChildMesh(Component c, string name) => WellFormed(c.transform.FindChild(name).GetComponent<MeshFilter>().sharedMesh);

        [Fact]
        public void DoorEachTypeReplacesTheOthersChildren()
        {
            var door = Add<SOLRABEXDoor>();
            Mesh frame = Build(door);
            // The default door frame is three boxes, 1 wide, 3 tall and 0.3 deep.
            Counts(frame, 3 * 24, 3 * 12);
            Extents(frame, new Vector3(-0.5f, 0, -0.15f), new Vector3(0.5f, 3, 0.15f));
            // Building a second time must leave exactly one Single child, so a rebuild may not add
            // a duplicate.
            Build(door);
            Assert.Equal(new[] { "Single" }, Children(door));
            Near(new Vector3(-0.3f, 0, 0), door.transform.FindChild("Single").localPosition);
            Extents(ChildMesh(door, "Single"), new Vector3(0, 0, -0.1f), new Vector3(0.6f, 2.8f, 0.1f));

            // Switching the type and rebuilding must replace Single with two leaves whose meshes
            // run in opposite x directions from their origins.
            door.type = DoorType.Double;
            Build(door);
            Assert.Equal(new[] { "Double1", "Double2" }, Children(door));
            Extents(ChildMesh(door, "Double1"), new Vector3(0, 0, -0.1f), new Vector3(0.3f, 2.8f, 0.1f));
            Extents(ChildMesh(door, "Double2"), new Vector3(-0.3f, 0, -0.1f), new Vector3(0, 2.8f, 0.1f));

            door.type = DoorType.Sliding;
            Build(door);
            Assert.Equal(new[] { "Sliding1", "Sliding2" }, Children(door));
            // The sliding leaves sit 0.3 either side of centre and 0.2 apart in z, one in front of
            // the other.
            Near(new Vector3(-0.3f, 0, -0.1f), door.transform.FindChild("Sliding1").localPosition);
            Near(new Vector3(0.3f, 0, 0.1f), door.transform.FindChild("Sliding2").localPosition);
        }

        [Fact]
        public void Border()
        {
            // Border is called directly, with no component or GameObject, and gives four boxes.
            Mesh mesh = WellFormed(Primitives.Border(2, 3, 0.5f, 0.25f));

            Counts(mesh, 4 * 24, 4 * 12);
            Extents(mesh, new Vector3(-1, -0.125f, -0.25f), new Vector3(1, 2.875f, 0.25f));
        }

        [Fact]
        public void WindowEachTypeHasFrameAndGlassSubmeshes()
        {
            var window = Add<SOLRABEXWindow>();
            window.width = 2; window.borderWidth = 0.2f; window.windowWidth = 0.1f;
            // The frame alone is four boxes; the sash is a child with its own mesh.
            Counts(Build(window), 4 * 24, 4 * 12);
            Assert.Equal(new[] { "Single" }, Children(window));
            Mesh sash = ChildMesh(window, "Single");
            // The sash has two submeshes and its renderer two material slots, so the frame and the
            // glass can take separate materials.
            Assert.Equal(2, sash.subMeshCount);
            Counts(sash, 5 * 24, 5 * 12);
            Assert.Equal(2, window.transform.FindChild("Single").GetComponent<MeshRenderer>().sharedMaterials.Length);

            window.type = WindowType.Double;
            Build(window);
            Assert.Equal(new[] { "Double1", "Double2" }, Children(window));
            Transform left = window.transform.FindChild("Double1");
            Assert.All(new[] { "Double1", "Double2" }, name => Assert.Equal(2, ChildMesh(window, name).subMeshCount));

            // Sliding keeps the Double children and sets the two sashes in tracks either side.
            window.type = WindowType.Sliding;
            Build(window);
            Assert.Equal(new[] { "Double1", "Double2" }, Children(window));
            // Assert.Same shows that Sliding keeps the very Transform that Double made instead of
            // creating new children.
            Assert.Same(left, window.transform.FindChild("Double1"));
            // The left sash lies at z ≥ 0 and the right one at z ≤ 0, each touching z = 0 from its
            // own side.
            Assert.Equal(0, ChildMesh(window, "Double1").vertices.Min(p => p.z), 1e-3);
            Assert.Equal(0, ChildMesh(window, "Double2").vertices.Max(p => p.z), 1e-3);
        }
    }
}
