/*
 * Generates Unity meshes procedurally: flat shapes, solids of revolution, boxes, a pyramid, a
 * torus, several stair layouts, and door and window assemblies. Most shape builders follow one
 * path. They reuse the mesh passed as m or make a new one, clear it, clamp the inputs, and size
 * the vertex, UV and index arrays from the segment counts. They return null when the vertex count
 * passes 60000; otherwise they fill the arrays, assign them, set or recompute normals, and compute
 * bounds and tangents through SOLRABEXPrimitiveHelper.CalculateTangents. Composite builders call
 * Box, Stair or Border with transform matrices and merge the results with CombineMeshes. Door and
 * Window also create, reuse or destroy named child objects under a target.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SOLRABEX.Core
{
	/// <summary>
	/// Holds static methods only and no fields, so nothing carries over between calls. When a
	/// builder that takes m returns null because of the vertex limit, that mesh has already been
	/// cleared.
	/// </summary>
	public class Primitives
	{
		//to get a point half way between two other points at the same distance from the original center
		private static int getMiddlePoint(int p1, int p2, ref List<Vector3> vertices, ref Dictionary<long, int> cache, float radius)
		{
			// Returns the index of the vertex on the sphere midway between vertices p1 and p2. The
			// first request adds it to vertices; later requests read it from cache. An edge shared
			// by two triangles therefore yields a single vertex, and the call order (p1, p2) or
			// (p2, p1) does not matter.
			bool firstIsSmaller = p1 < p2;
			long smallerIndex = firstIsSmaller ? p1 : p2;
			long greaterIndex = firstIsSmaller ? p2 : p1;
			// Packs the smaller index into the high 32 bits and the larger into the low bits.
			// Example: p1 = 5, p2 = 3 gives (3 << 32) + 5 = 12884901893. Vertex indices are
			// non-negative, so each pair maps to its own key.
			long key = (smallerIndex << 32) + greaterIndex;

			int ret;
			if (cache.TryGetValue(key, out ret))
			{
				return ret;
			}

			Vector3 point1 = vertices[p1];
			Vector3 point2 = vertices[p2];
			// Component-wise average of the two endpoints; this chord midpoint lies inside the
			// sphere, not on it, until it is projected below.
			Vector3 middle = new Vector3(
				(point1.x + point2.x) / 2f, 
				(point1.y + point2.y) / 2f, 
				(point1.z + point2.z) / 2f);

			// The new vertex's index is the list's count before the Add, so the cached value
			// points at it.
			int i = vertices.Count;
			// The projection is about the origin: the point comes out on the sphere of this radius
			// centred there.
			vertices.Add(middle.normalized * radius); //add vertex makes sure point is on the sphere

			// Add would throw on a duplicate key, but the TryGetValue above returns early for any
			// key already present.
			cache.Add(key, i);

			return i;
		}

		/// This primitive creates a plane mesh.
		/// // @param width Width of the plane.
		/// // @param length Length of the plane.
		/// // @param widthSegments Number of segments in its vertices width. if 100*100 plane. width segments = 100
		/// // @param lengthSegments Number of segments in its vertices length.
		public static Mesh Plane(float width,float length,int widthSegments,int lengthSegments, Mesh m = null)
		{
			// Builds a flat grid in the XZ plane at y = 0, centred on the origin, with UVs running
			// 0 to 1 across each axis. Width and length are clamped to 0..100 and segment counts
			// to 1..100, so the largest grid is 101 × 101 = 10201 vertices.
			Mesh mesh;

			// Reusing m keeps references that callers hold to that Mesh; Clear empties it first,
			// so new arrays of a different length do not clash with the old triangles.
			if (m != null)
				mesh = m;
			else
				mesh = new Mesh();

			mesh.Clear();

			width  = Mathf.Clamp(width,0.0f,100.0f);
			length = Mathf.Clamp(length,0.0f,100.0f);
			widthSegments  = Mathf.Clamp(widthSegments,1,100);
			lengthSegments = Mathf.Clamp(lengthSegments,1,100);

			mesh.Clear ();

			// segW and segL count vertices per row and column: one more than the segments they
			// bound.
			int segW      = widthSegments + 1;
			int segL      = lengthSegments + 1;
			
			// Six indices per cell: two triangles of three corners. Example: 2 × 3 segments give
			// 36 indices and 3 × 4 = 12 vertices.
			int triangles = widthSegments * lengthSegments * 6;
			int vertices  = segW * segL;
			
			if (vertices > 60000)
				return null;
			
			Vector3[] p       = new Vector3[vertices];
			Vector2[] uv      = new Vector2[vertices];
			int[]     triangle= new int[triangles];
			int       count   = 0;
			
			// xSize and zSize are the UV step per segment; localSizeX and localSizeZ are the world
			// step. Example: width 10 with 2 segments puts columns at x = -5, 0 and 5 with u = 0,
			// 0.5 and 1.
			float xSize = 1.0f / widthSegments;
			float zSize = 1.0f / lengthSegments;
			
			float localSizeX = width / widthSegments;
			float localSizeZ = length / lengthSegments;
			float row, col;
			
			// Vertices are stored row by row, so vertex (row, col) sits at row * segW + col; the
			// triangle loop below relies on this layout.
			for (row = 0; row < segL; row++) 
			{
				for (col = 0; col < segW; col++) 
				{
					p[count]   = new Vector3(col * localSizeX - width / 2, 0, row * localSizeZ - length/ 2);
					uv[count++]= new Vector2(col * xSize, row * zSize);
				}
			}
			
			count = 0;
			// Each cell from (row1, col1) to (row1 + 1, col1 + 1) becomes two triangles. They
			// share the diagonal from (row1 + 1, col1) to (row1, col1 + 1) and have the same
			// winding.
			for (int row1 = 0; row1 < lengthSegments; row1++) 
			{
				for (int col1 = 0; col1 < widthSegments; col1++) 
				{
					// Triangle 1
					triangle[count]      = row1 * segW + col1;
					triangle[count + 1]  = (row1 + 1) * segW + col1;
					triangle[count + 2]  = row1 * segW + col1 + 1;
					
					// Triangle 2
					triangle[count + 3]  = (row1 + 1) * segW + col1;
					triangle[count + 4]  = (row1 + 1) * segW + col1 + 1;
					triangle[count + 5]  = row1 * segW + col1 + 1;
					
					count += 6;
				}
			}
			
			// Vertices go in before triangles, so every index already refers to an existing vertex
			// when the triangles are assigned.
			mesh.vertices  = p;
			mesh.uv        = uv;
			mesh.triangles = triangle;
			// Normals come from the triangles; CalculateTangents is called once vertices, UVs,
			// triangles and normals are all in place.
			mesh.RecalculateNormals();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.RecalculateBounds();
			mesh.Optimize ();
			return mesh;

		}

		/// <summary>
		/// This primitive creates a box mesh.
		/// </summary>
		/// <param name="width">Width of the box.</param>
		/// <param name="height">Height of the box.</param>
		/// <param name="depth">Depth of the box</param>
		/// <param name="widthSegments">Number of segments in its widths.</param>
		/// <param name="heightSegments">Number of segments in its heights.</param>
		/// <param name="depthSegments">Number of segments in its depths.</param>
		public static Mesh Box(float width,float height,float depth,
		                       int widthSegments,int heightSegments,int depthSegments, Mesh m = null)
		{
			// Convenience overload that passes the identity matrix, so the vertices stay in the
			// box's own frame centred on the origin.
			return Primitives.Box (width, height, depth, widthSegments, heightSegments, depthSegments, Matrix4x4.identity, m);
		}

		/// <summary>
		/// This primitive creates a box mesh.
		/// </summary>
		/// <param name="width">Width of the box.</param>
		/// <param name="height">Height of the box.</param>
		/// <param name="depth">Depth of the box</param>
		/// <param name="widthSegments">Number of segments in its widths.</param>
		/// <param name="heightSegments">Number of segments in its heights.</param>
		/// <param name="depthSegments">Number of segments in its depths.</param>
		/// <param name="matrix"> Will be applied to all vertices</param>
		public static Mesh Box(float width,float height,float depth,
		                       int widthSegments,int heightSegments,int depthSegments, Matrix4x4 matrix, Mesh m = null)
		{
			// Builds an axis-aligned box centred on the origin from three pairs of opposite faces,
			// each face a grid of its own segments, and then transforms every vertex by matrix.
			// Faces do not share vertices. Each face therefore keeps its own UVs, and
			// RecalculateNormals gives flat normals per face.
			Mesh mesh;
			
			if (m != null)
				mesh = m;
			else
				mesh = new Mesh();
			
			mesh.Clear();
			
			// Sizes are clamped to 0..100.
			width          = Mathf.Clamp(width,0.0f,100.0f);
			height         = Mathf.Clamp(height,0.0f,100.0f);
			depth          = Mathf.Clamp(depth,0.0f,100.0f);

			// Segments are clamped to 1..100. Callers such as Door and Border pass 0 and so get
			// one segment per face.
			heightSegments = Mathf.Clamp(heightSegments,1,100);
			widthSegments  = Mathf.Clamp(widthSegments,1,100);
			depthSegments  = Mathf.Clamp(depthSegments,1,100);
			
			mesh.Clear();

			// Each side has doubled side (to cover both sides), one added to each direction.
			// Varying orientations makes it so the side is never aligned to the axis
			// we wish to introspect (i.e. for data.zPos orientation of top and bottom sides 
			//  doesn't matter, just their z positions)
			var data = new []
			{
				//z depth height width
				new {segX = widthSegments, segY = heightSegments, sizeX = width, sizeY = height, zPos = new float[] { -(depth / 2), (depth / 2) } },
				new {segX = widthSegments, segY = depthSegments,  sizeX = width, sizeY = depth,  zPos = new float[] {   height,       0f } },
				new {segX = depthSegments, segY = heightSegments, sizeX = depth, sizeY = height, zPos = new float[] { width / 2,  width / -2 } }
			};
				
			// data lists three face pairs. Front and back sit at z = ±depth/2 and span width by
			// height. Top and bottom sit at y = height and 0 and span width by depth. Left and
			// right sit at x = ±width/2 and span depth by height. zPos holds the fixed coordinate
			// of each face in a pair. The counts cover both faces of a pair. Example: all segments
			// 1 gives 3 × 12 = 36 indices and 3 × 8 = 24 vertices.
			int triangles = 0, vertices = 0;
			for (int i = 0; i < 3; i++)
			{
				triangles += data[i].segX * data[i].segY * 2 * 3 * 2; //2 triangles per panel, 3 points, 2 directions
				vertices  += (data[i].segX + 1) * (data[i].segY + 1) * 2;
			}

			// The top and bottom faces sit at y = height and 0, so shift lowers every face by
			// height/2 to centre the box vertically before the matrix is applied.
			Vector3 shift = Vector3.zero;
			shift = new Vector3 (0, -height / 2, 0);

			// With every segment count at its clamp of 100, each pair needs 101 × 101 × 2 = 20402
			// vertices, 61206 in total, so that request returns null.
			if (vertices > 60000)
			{
				return null;
			}

			Vector3[] p        = new Vector3[vertices];
			Vector2[] uvs      = new Vector2[vertices];
			int[]     triangle = new int[triangles];
			
			//Vars used in loop
			int count = 0;
			
			//Loop Vars
			for (int d = 0; d < 3; d++)
			{
				// For each face pair, these are the UV step and the world size per segment along
				// the pair's two grid axes.
				float xSegSz = 1.0f / data[d].segX;
				float ySegSz = 1.0f / data[d].segY;
				
				float localSizeX = data[d].sizeX / data[d].segX;
				float localSizeY = data[d].sizeY / data[d].segY;

				// j picks which face of the pair is being filled, as an index into zPos. Vertices
				// are written in the order pair, face, row, column, and the triangle loop below
				// walks the same order.
				for (int j = 0; j < 2; j++) 
				{
					for (float y = 0; y < data[d].segY + 1; y++) 
					{
						for (float x = 0; x < data[d].segX + 1; x++) 
						{
							// d selects which axes the grid runs along: x and y are grid
							// coordinates, and the fixed coordinate comes from zPos[j]. The shift
							// is added before the matrix, so the matrix sees a box centred on the
							// origin.
							if (d == 0)
 								p[count] = matrix.MultiplyPoint (new Vector3(x * localSizeX - width / 2, y * localSizeY, data[d].zPos[j]) + shift);
							else if (d == 1)
								p[count] = matrix.MultiplyPoint (new Vector3(x * localSizeX - width / 2, data[d].zPos[j], y * localSizeY - depth / 2) + shift);
							else
								p[count] = matrix.MultiplyPoint (new Vector3(data[d].zPos[j], y * localSizeY, x * localSizeX - depth / 2) + shift);

							// The second face of each pair has its u mirrored below, matching its
							// reversed winding.
							uvs[count++] = new Vector2(x * xSegSz, y * ySegSz);
							
							// Flip UV for back
							if (j == 1)
								uvs[count - 1].x = 1.0f - uvs[count - 1].x;

						}
					}
				}
			}

			// For the second face of a pair, the offset 2 swaps the first and third index of each
			// triangle, which reverses the winding so opposite faces point away from each other.
			// Example: for j = 1 a triangle is stored as (C, B, A) instead of (A, B, C).
			int[] orientations = new[] { 0, 2 };
			
			// index is the first vertex of the current face. It advances by one face's vertex
			// count after each face, matching the fill order above.
			int index = 0;
			count = 0;
			//Triangle creation:
			for (int k = 0; k < 3; k++)
			{
				for (int j = 0; j < 2; j++)
				{
					for (int l = 0; l < data[k].segY; l++)
					{
						for (int n = 0; n < data[k].segX; n++)
						{
							// Within a face, vertex (l, n) is at index + l * (segX + 1) + n, the
							// same row-major layout as Plane.
							triangle[count + orientations[j]	] = index + l * (data[k].segX + 1) + n;
							triangle[count + 1					] = index + (l + 1) * (data[k].segX + 1) + n;
							triangle[count + 2 - orientations[j]] = index + l * (data[k].segX + 1) + n + 1;

							triangle[count + 3 + orientations[j]] = index + (l + 1) * (data[k].segX + 1) + n;
							triangle[count + 4					] = index + (l + 1) * (data[k].segX + 1) + n + 1;
							triangle[count + 5 - orientations[j]] = index + l * (data[k].segX + 1) + n + 1;

							// Next Triangle pair
							count += 6;
						}
					}
					index += (data[k].segX + 1) * (data[k].segY + 1);
				}
			}
			
			mesh.vertices  = p;
			mesh.uv        = uvs;
			mesh.triangles = triangle;
			mesh.RecalculateNormals();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.Optimize();
			mesh.RecalculateBounds();

			return mesh;
		}

		/// <summary>
		/// This primitive creates a capsule mesh.
		/// </summary>
		/// <param name="radius">Radius of the capsule.</param>
		/// <param name="height">Height of the capsule.</param>
		/// <param name="sides">Number of sides of the capsule.</param>
		/// <param name="heightSegments">Number of segments in its height.</param>
		public static Mesh Capsule(float radius, float height, int sides, int heightSegments, Mesh m = null)
		{
			// Builds a capsule whose lowest point is at y = 0 and highest at 2 * radius + height.
			// It has a top hemisphere, a straight section of heightSegments bands, and a bottom
			// hemisphere. Normals are written directly rather than recomputed, so the hemispheres
			// shade as a sphere and the straight part shades radially.
			Mesh mesh;

			if (m != null)
				mesh = m;
			else
				mesh = new Mesh();

			mesh.Clear();

			radius          = Mathf.Clamp(radius,0.0f,100.0f);
			height          = Mathf.Clamp(height,0.0f,100.0f);

			heightSegments  = Mathf.Clamp(heightSegments,1,250);
			sides           = Mathf.Clamp(sides,4,250);

			mesh.Clear();

			// hSides counts latitude rows and vSides longitude columns. hSides is forced odd so
			// the middle row lands exactly on the equator. Example: sides = 8 gives hSides = 9,
			// angleH = 1/8, and row 4 at 4/8 × π = π/2. With hSides 8, row 4 would sit at 4/7 × π.
			int hSides = sides;
			int vSides = sides+1;
			if ((hSides & 1) == 0)
			{
				hSides ++;
				vSides = sides + 1;
			}
			// angleH and angleV are the step per row and per column as fractions of π and 2π. Rows
			// span pole to pole, and columns go once around with the last repeating the first.
			float angleH = 1.0f / (hSides - 1);
			float angleV = 1.0f / (vSides - 1);
			
			// semiHeight is the number of rows in the top hemisphere, pole to equator inclusive: 5
			// for hSides = 9.
			int  semiHeight = (hSides / 2) + 1;
			int  count      = 0;
			// The sphere has hSides - 1 bands of vSides - 1 quads, six indices each. heigth and
			// theight are the vertex and index counts of the straight section.
			int triangles   = (hSides - 1) * (vSides - 1) * 6;
			
			int  heigth     = (sides+1) * (heightSegments + 1);
			int theight     = sides * 6 * heightSegments;
			
			// The hemispheres store hSides + 1 rows, because the equator row appears once in each
			// hemisphere, moved up and down by height/2. Example: sides = 250 gives hSides 251 and
			// 251 × 251 + 251 = 63252 sphere vertices, so that request returns null.
			count     = hSides * vSides + vSides;

			// vertices check
			if ((count + heigth) > 60000)
				return null;
			
			Vector3[] p            = new Vector3[count + heigth];
			Vector3[] n            = new Vector3[count + heigth];
			Vector2[] uv           = new Vector2[count + heigth];
			int[]     triang       = new int[triangles + theight];
			
			// hR raises the capsule so the bottom pole lands on y = 0. The bottom pole is at
			// -radius - height/2 + hR = 0, and the top pole at radius + height/2 + hR = 2 * radius
			// + height.
			float hR               = radius + height / 2;

			Vector3 shift = Vector3.zero;

			shift = new Vector3 (0, hR, 0);

			// sphereVertices marks where the straight section's vertices begin. The bottom
			// hemisphere's rows are written after the top ones but before that offset, continuing
			// from count.
			int sphereVertices = count;
			count = 0;
			int ntri = 0;
			int iTemp = 0;

			for (int i = 0; i < semiHeight; i++)
			{
				// The -2π term is a full turn, so v equals cos(π i angleH): 1 at the pole down to
				// 0 at the equator. rv is the ring radius of that row.
				float v  = Mathf.Cos(-Mathf.PI * 2 + Mathf.PI * i * angleH); //Vertical position
				float rv = Mathf.Sin(Mathf.PI * i * angleH);
				//vertices
				for (int j = 0; j < vSides; j++)
				{
					float x   = Mathf.Sin(2 * Mathf.PI * j * angleV) * rv; //Horizontal position on Circle
					float z   = Mathf.Cos(2 * Mathf.PI * j * angleV) * rv; //Same here
					
					// The unit-sphere point is scaled by radius and raised by shift; the normal
					// keeps the unit direction.
					p[count] = new Vector3(x, v, z ) * radius + shift;
					
					n[count] = new Vector3(x, v, z);
					
					// The top hemisphere sits height/2 above the sphere centre, leaving room for
					// the straight section.
					p[count].y += height / 2; // For mapping the sphere to the cylinder better
					Vector2 uvs = SOLRABEXPrimitiveHelper.GetSphericalUV(p[count] - shift);

					// u runs from 1 down to 0 around the columns. v is the y of the helper's
					// spherical mapping of the point relative to shift, so the height/2 offset
					// takes part in the mapping.
					uv[count] = new Vector2(1f - j * angleV , uvs.y);
					// Quads join row i to row i + 1 and column j to column j + 1. The last row and
					// column start none because their neighbours lie outside this hemisphere.
					if (i < semiHeight - 1 && j < vSides - 1)
					{
						triang[ntri] = (i + 1) * vSides + j;
						triang[ntri+1] = i * vSides + j + 1;
						triang[ntri+2] = i * vSides + j;
						
						triang[ntri+3] = (i + 1) * vSides + j + 1;
						triang[ntri+4] = i * vSides + j + 1;
						triang[ntri+5] = (i + 1) * vSides + j;
						
						ntri += 6;
					}

					count ++;
				}
			}
			
			// With height 0 the straight section is skipped, but its slots are still part of the
			// arrays.
			if (height > 0)
			{
				iTemp = sphereVertices;
				// dreieck continues writing indices right after the sphere's, and resth writes
				// vertices from sphereVertices on.
				int dreieck = triangles;

				int resth = sphereVertices; 
				float step    = height / (heightSegments);
				Vector3 distShift = new Vector3(0, -height / 2, 0);

				// r is the ring radius at the equator row, sin(π/2) = 1 because that row sits at
				// π/2, so the straight section meets both hemispheres.
				float r = Mathf.Sin(Mathf.PI * (semiHeight - 1) * angleH);

				// Vertices go column by column: for each of sides + 1 angles, heightSegments + 1
				// points from y = radius up to y = radius + height after both shifts. The last
				// column repeats the first at 2π for the UV seam.
				for (int i = 0; i <= sides;i++)
				{
					float x = Mathf.Sin(2* Mathf.PI*i*angleV) * r;
					float z = Mathf.Cos(2* Mathf.PI*i*angleV) * r;
					
					Vector3 start = new Vector3(x, 0.0f, z);
					
					float currentHeight = 0.0f;
					for(int j = 0; j <= heightSegments;j++)
					{
						// Build Mesh - Faces and angles
						p [resth] = (distShift + start * radius + new Vector3(0, currentHeight, 0)) + shift;
						n [resth] = start;

						Vector2 uva = SOLRABEXPrimitiveHelper.GetSphericalUV(p[resth] - shift);

						uv[resth] = new Vector2(1f - i * angleV, uva.y);
						resth ++;
						currentHeight += step;
					}
				}

				// startthVert is the first vertex of the next column and iTemp the first of the
				// current one. Each column holds heightSegments + 1 vertices, so after
				// heightSegments quads iTemp is advanced once more to skip the column's top
				// vertex.
				for(int i=0;i<sides;i++)
				{
					int startthVert = sphereVertices + (i + 1)*(heightSegments + 1);
					
					for(int j=0;j<heightSegments;j++)
					{
						triang[dreieck]   = startthVert;
						triang[dreieck+1] = startthVert + 1;
						triang[dreieck+2] = iTemp;
						
						triang[dreieck+3] = startthVert + 1;
						triang[dreieck+4] = iTemp + 1;
						triang[dreieck+5] = iTemp;
						
						dreieck     += 6;
						iTemp		++;
						startthVert ++;
					}
					// To skip to next start point
					iTemp ++;
				}
			}
			
			// The bottom hemisphere runs from the repeated equator down to the bottom pole,
			// lowered by height/2. Row i is stored at (i + 1) * vSides, one row after its number,
			// because the top hemisphere used semiHeight rows; hence the i + 1 and i + 2 in the
			// indices.
			for (int i = semiHeight - 1; i < hSides ; i++)
			{
				float v  = Mathf.Cos(-Mathf.PI * 2 + Mathf.PI * (i) * angleH); //Vertical position
				float rv = Mathf.Sin(Mathf.PI * (i) * angleH);
				//vertices
				for (int j = 0; j < vSides; j++)
				{
					float x   = Mathf.Sin(2 * Mathf.PI * j * angleV) * rv; //Horizontal position on Circle
					float z   = Mathf.Cos(2 * Mathf.PI * j * angleV) * rv; //Same here
					
					p[count] = new Vector3(x, v, z ) * radius;
					
					n[count] = new Vector3(x, v, z);
					p[count] += shift;
					p[count].y -= height / 2; // For mapping the sphere to the cylinder better
					Vector2 uvs = SOLRABEXPrimitiveHelper.GetSphericalUV(p[count] - shift);
					uv[count] = new Vector2(1f - j * angleV, uvs.y);

					if (i < hSides - 1 && j < vSides - 1)
					{
						triang[ntri]     = (i + 2) * vSides + j;
						triang[ntri + 1] = (i + 1) * vSides + j + 1;
						triang[ntri + 2] = (i + 1) * vSides + j;
						
						triang[ntri + 3] = (i + 2) * vSides + j + 1;
						triang[ntri + 4] = (i + 1) * vSides + j + 1;
						triang[ntri + 5] = (i + 2) * vSides + j;
						
						ntri += 6;
					}
					count ++;
				}
			}

			// Normals are assigned directly, so no RecalculateNormals follows; bounds and tangents
			// are computed from the final arrays.
			mesh.vertices	= p;
			mesh.normals	= n;
			mesh.uv			= uv;
			mesh.triangles	= triang;
			mesh.RecalculateBounds();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.Optimize();

			return mesh;
		}

		/// <summary>
		/// This primitive creates a cone mesh.
		/// </summary>
		/// <param name="radius0">The base radius of the cone.</param>
		/// <param name="radius1">The top radius of the cone.</param>
		/// <param name="height">Height of the cone.</param>
		/// <param name="sides">Number of sides of the cone.</param>
		/// <param name="heightSegments">Number of segments in its height.</param>
		public static Mesh Cone(float radius0, float radius1, float height, int sides, int heightSegments, Mesh m = null)
		{
			// Builds a truncated cone centred vertically on the origin. Its side wall runs from
			// radius0 at y = -height/2 to radius1 at y = height/2, and flat bottom and top caps
			// close it. A radius of 0 brings that end's wall to a point.
			Mesh mesh;

			if (m != null)
				mesh = m;
			else
				mesh = new Mesh();

			mesh.Clear();

			radius0  = Mathf.Clamp(radius0,0.0f,100.0f);
			radius1  = Mathf.Clamp(radius1,0.0f,100.0f);
			height       = Mathf.Clamp(height,0.0f,100.0f);
			
			sides        = Mathf.Clamp(sides,3, 100);
			heightSegments = Mathf.Clamp(heightSegments, 1, 100);

			// The wall has sides × heightSegments quads, and the caps have one bottom and one top
			// triangle per side. Vertices are sides + 1 wall columns of heightSegments + 1 points.
			// On top of those come one bottom and one top rim vertex per side and the two cap
			// centres: 2 * (sides + 1).
			int sideTriangles   = sides * 6* heightSegments;
			int capTriangles    = 2 * 3 * sides;
			
			int vertices        = (sides + 1) * (heightSegments + 1);
			int centerVertices  = (2 * (sides + 1) );

			//Prevent Overflow
			if ((vertices + centerVertices) > 60000)
				return null;
			
			Vector3[] v         = new Vector3[vertices + centerVertices];
			Vector3[] n         = new Vector3[vertices + centerVertices];
			Vector2[] uv        = new Vector2[vertices + centerVertices];
			int[] triangle      = new int[sideTriangles + capTriangles];
			
			Vector3 pos = Vector3.zero;

			// calculate shift
			Vector3 shift   = new Vector3(pos.x + radius0, pos.y, pos.z) - new Vector3(pos.x + radius1,  pos.y + height, pos.z);
			
			// shift runs between the top and bottom rim points on one meridian, so rad is the
			// slant length. Example: radius0 1, radius1 0 and height 1 give rad = √2 ≈ 1.414; with
			// 2 height segments each step is about 0.707 along the wall.
			float   rad     = shift.magnitude;
			
			Vector3 distShift = Vector3.zero;

				
			// distShift lowers every vertex by height/2 to centre the cone vertically.
			distShift = new Vector3(0, -height / 2, 0);
			
			int count = 0;
			int iTriangle   = 0;
			// startCount0right tracks the first vertex of the current wall column in the face loop
			// below.
			int startCount0right = 0;
			
			float step = rad / heightSegments;

			// There are sides + 1 columns; the last, at angle 2π, repeats the first so the UV seam
			// has separate vertices.
			for (int i = 0; i <= sides; i++)
			{
				float   angle   = (float)i / (float)sides * Mathf.PI * 2;
			 	Vector3 start   = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)).normalized;
				// direction is the unit vector along the wall from this angle's bottom rim point
				// to its top rim point. Taking heightSegments steps of rad / heightSegments along
				// it ends on the top rim.
				Vector3 direction = pos + new Vector3(0, height, 0) + start * radius1 - (pos + start * radius0);
				direction.Normalize();
				
				float conStep   = 0.0f;
				
				for (int j = 0; j <= heightSegments; j++)
				{
					//Vertices
					v[count] = pos + start * radius0 + direction * conStep + distShift;
				
					// Wall normals are horizontal, pointing straight out from the axis at this
					// angle, without tilting for the wall's slope.
					n[count] = start;

					// u goes 0 to 1 around the cone and v 0 to 1 up the wall.
					uv[count] = new Vector2((float)i / (float)sides, (float)j / heightSegments);
					count ++;
					
					conStep += step;
				}
			}
			//create cone faces:
			for (int side = 0; side < sides; side++)
			{
				// startCone is the first vertex of the next column. As in Capsule's straight
				// section, each column's top vertex is skipped after its quads.
				int startCone = (side + 1) * (heightSegments + 1);

				for (int h = 0; h < heightSegments; h++)
				{
					//left

					triangle[iTriangle	 ] = startCount0right;
					triangle[iTriangle + 1] = startCount0right + 1;
					triangle[iTriangle + 2] = startCone;

					triangle[iTriangle + 3] = startCone;
					triangle[iTriangle + 4] = startCount0right + 1;
					triangle[iTriangle + 5] = startCone + 1;
					
					
					// walk up
					iTriangle     += 6;
					startCount0right ++;
					startCone ++;
				}
				// To skip to next start point
				startCount0right ++;
			}
			
			//===========================================================
			//Cap
			//===========================================================
			
			int start_count 	= vertices;
			// Cap vertices start right after the wall at index vertices and are interleaved: even
			// offsets are bottom rim points and odd offsets top rim points. Cap indices start
			// after the wall's.
			int iCapTriangle		= sideTriangles;

			for (int i = 0; i < sides; i++)
			{
				float angle  = (float)i / (float)sides * Mathf.PI * 2;
				Vector3 start  = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)).normalized;


				// Rim vertices are separate from the wall's, so they can carry straight-down and
				// straight-up normals and planar UVs.
				v[count]        = pos + start * radius0 + distShift;
				n[count]        = new Vector3(0f, -1, 0);
				v[count + 1]    = pos + start * radius1 + new Vector3(0, height, 0) + distShift;
				n[count + 1]    = new Vector3(0, 1, 0);
		
				// Planar UV: the unit circle is scaled to radius 0.5 around (0.5, 0.5), so the rim
				// maps onto the texture's inscribed circle whatever the actual radius.
				Vector2 zw = new Vector2(start.x*0.5f, start.z*0.5f);
				Vector2 zws =  new Vector2(0.5f,0.5f);


				uv[count] = zws + zw;
				uv[count + 1] = zws + zw;
				count += 2;

			}

			//Center Point
			v[count]           = new Vector3(0, 0, 0) + distShift;
			// The bottom centre sits at index count and the top centre at count + 1. After count
			// += 2, count - 2 and count - 1 point at them.
			v[count + 1]       = new Vector3(0, height, 0) + distShift;
			n[count]           = new Vector3(0f, -1, 0);
			n[count + 1]       = new Vector3(0f, 1, 0);
			uv[count]          = new Vector2(0.5f,0.5f);
			uv[count + 1]      = new Vector2(0.5f,0.5f);
			count += 2;
			
			// Each side adds a bottom fan triangle (rim i, rim i + 1, bottom centre) and a top one
			// ordered (rim i, top centre, rim i + 1), so the two caps face away from each other.
			for (int i = 0; i < sides;i++)
			{

				triangle[iCapTriangle] = start_count;
				triangle[iCapTriangle + 2] = count - 2;

				triangle[iCapTriangle+3] = start_count+1;

				triangle[iCapTriangle +4] = count - 1;

				// On the last side, start_count + 2 would be the bottom centre. It wraps to the
				// first rim pair at index vertices instead.
				if (i == sides- 1)
				{
					// Loop
					triangle[iCapTriangle +1] = vertices;
					triangle[iCapTriangle +5] = vertices+1;
				}
				else
				{
					triangle[iCapTriangle +1] = start_count+2;
					triangle[iCapTriangle +5] = start_count+3;
				}

				iCapTriangle += 6;
				start_count += 2;			
			}
				
			mesh.vertices   = v;
			mesh.normals    = n;
			mesh.uv         = uv;
			mesh.triangles  = triangle;
			mesh.RecalculateBounds();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.Optimize ();

			return mesh;
		}
		
		
		/// <summary>
		/// This primitive creates an elipse mesh.
		/// </summary>
		/// <param name="radius0">The base radius of the ellipsoid.</param>
		/// <param name="radius1">The top radius of the ellipsoid.</param>
		/// <param name="segments">Number of segments in its heights.</param>
		public static Mesh Ellipse(float radius0, float radius1, int segments, Mesh m = null)
		{
			// Builds a flat elliptical disc in the XZ plane at y = 0 as a fan of segments
			// triangles around a centre vertex. radius0 runs along x and radius1 along z, and
			// every normal points up.
			Mesh mesh;

			if (m != null)
				mesh = m;
			else
				mesh = new Mesh();

			mesh.Clear();

			radius0   = Mathf.Clamp(radius0, 0.0f, 100.0f);
			radius1   = Mathf.Clamp(radius1, 0.0f, 100.0f);
			segments  = Mathf.Clamp(segments, 3, 100);
			
			mesh.Clear();
			
			// segments rim vertices plus one centre vertex, stored last at index segments.
			int   vertices         = 1 + segments;
			int   faceTriangles    = segments;
			
			if (vertices > 60000)
				return null;
			
			Vector3[] p            = new Vector3[vertices];
			Vector3[] n            = new Vector3[vertices];
			Vector2[] uv           = new Vector2[vertices];
			int[] triang           = new int[faceTriangles * 3];
			
			for( int i = 0; i < segments; i++ )
			{
				// Rim vertex i sits at i / segments of a full turn, starting on +z (sin 0 = 0, cos
				// 0 = 1) and turning toward +x.
				float   angle  = (float)i / (float)segments * Mathf.PI * 2;
				Vector3 sv     = new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle));
				
				p[i]           = new Vector3(sv.x * radius0, 0.0f, sv.z * radius1);
				n[i]           = new Vector3(0, 1, 0);
				// UV scales u by radius0 / radius1 and v by its inverse. Example: radius0 2 and
				// radius1 1 give ratio 2, so u spans 0.5 ± 1 and v spans 0.5 ± 0.25.
				float ratio    = radius0 / radius1; //calculate ration
				uv[i]          = new Vector2(0.5f + 0.5f * sv.x * ratio, 0.5f + 0.5f* sv.z * 1f / ratio);
			}
			
			p[segments]    = new Vector3(0, 0, 0);
			n[segments]    = new Vector3(0, 1, 0);
			uv[segments]   = new Vector2(0.5f, 0.5f);
			
			int vertex     = 0;
			int iTri       = 0;
			
			// Each side's fan triangle is rim i, rim i + 1, centre; on the last side, rim i + 1
			// wraps back to 0.
			for( int side =0 ; side < segments ; side++)
			{
				triang[iTri]     = vertex;
				triang[iTri + 1] = vertex + 1;
				triang[iTri + 2] = segments;
				
				if (side == segments - 1)
					triang[iTri + 1] = 0;
				
				vertex ++;
				iTri   += 3;
			}
			
			mesh.vertices  = p;
			mesh.normals   = n;
			mesh.uv        = uv;
			mesh.triangles = triang;
			mesh.RecalculateBounds();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.Optimize ();
			return mesh;
		}

		
		/// <summary>
		/// This primitive creates a pyramid mesh.
		/// </summary>
		/// <param name="width">Width of the pyramid.</param>
		/// <param name="height">Height of the pyramid.</param>
		/// <param name="depth">Depth of the pyramid</param>
		/// <param name="widthSegments">Number of segments in its widths.</param>
		/// <param name="heightSegments">Number of segments in its heights.</param>
		/// <param name="depthSegments">Number of segments in its depths.</param>
		public static Mesh Pyramid(float width,float height,float depth,
		                           int widthSegments, int heightSegments,int depthSegments, Mesh m = null)
		{
			// Builds a four-sided pyramid of four sloped faces meeting at an apex plus a flat
			// base, each its own grid. It is centred vertically, with the base at y = -height/2
			// and the apex at (0, height/2, 0). depth sets the extent along x and width along z.
			// Normals are recomputed from the triangles.
			Mesh mesh;
			
			if (m != null)
				mesh = m;
			else
				mesh = new Mesh();

			mesh.Clear();

			width          = Mathf.Clamp(width,0.0f,100.0f);
			height         = Mathf.Clamp(height,0.0f,100.0f);
			depth          = Mathf.Clamp(depth,0.0f,100.0f);
			
			widthSegments  = Mathf.Clamp(widthSegments,1,100);
			heightSegments = Mathf.Clamp(heightSegments,1,100);
			depthSegments  = Mathf.Clamp(depthSegments,1,100);
			
			mesh.Clear();
			
			// The counts cover two faces of widthSegments × heightSegments, two of depthSegments ×
			// heightSegments, and the base grid of widthSegments × depthSegments.
			int triangles  = widthSegments * heightSegments * 6 * 2 + depthSegments * heightSegments * 6 * 2 + widthSegments * depthSegments * 6;
			int vertices   = (widthSegments + 1) * (heightSegments + 1) * 2 + (depthSegments + 1) * (heightSegments + 1) * 2 + (widthSegments + 1) * (depthSegments + 1);
			
			if (vertices > 60000)
				return null;
			
			Vector3[] p       = new Vector3[vertices];
			Vector2[] uv      = new Vector2[vertices];
			int[] triangle    = new int[triangles];

			// shift is the apex before centring; shift2 then lowers every vertex by height/2.
			Vector3 shift = new Vector3(0, height, 0);
			Vector3 shift2 = Vector3.zero;

			// We need to create the normals for the side of the pyramid, thus we need to position the mesh below the x axis

			shift2 = new Vector3 (0, -height / 2, 0);

			// start_0 walks the vertices of the first face of a pair, and the opposite face's
			// vertex is written at the same offset plus posNxt, so one loop fills both faces.
			// vertFrd is the matching offset for triangle indices.
			int start_0 = 0;
			
			float localSizeZ = width / widthSegments;
			int vertFrd   = widthSegments * heightSegments * 6;
			int posNxt    = (widthSegments + 1) * (heightSegments + 1);

			// For each of widthSegments + 1 base points along z, a column runs straight from the
			// base point to the apex in heightSegments steps, so the top vertices of all columns
			// meet at the apex.
			for (int i = 0; i < widthSegments + 1; i++)
			{
				Vector3 vFrdB = new Vector3(depth / 2, 0, i * localSizeZ - width / 2);
				Vector3 vFrd  = shift - vFrdB;
				Vector3 vBckB = new Vector3(-depth / 2, 0, i * localSizeZ - width / 2);
				Vector3 vBck  = shift - vBckB;

				for (int j = 0; j < heightSegments + 1; j++)
				{
					p[start_0 ]   = vFrdB + j / (float)heightSegments * vFrd + shift2;
					p[posNxt + start_0 ] = vBckB + j / (float)heightSegments * vBck + shift2;
				
					// u is the vertex's z divided by width: -0.5 to 0.5 along the base, shrinking
					// toward 0 at the apex. v is the fraction of the way up.
					uv[start_0 ]  = new Vector2(p[start_0].z / width, j / (float)heightSegments);
					uv[posNxt + start_0 ] = new Vector2(p[posNxt + start_0 ].z / width, j / (float)heightSegments);

					start_0 ++;
				}
			}
			
			int ntri = 0,
			    start_1 = 0;
			// Vertices are stored column by column, heightSegments + 1 each. re_0 steps to the
			// same height in the next column, and start_1 skips each column's top vertex after its
			// quads. The opposite face gets the same quads with reversed winding.
			for (int i = 0; i < widthSegments; i++)
			{
				int re_0 = heightSegments + 1;
				
				for (int j = 0; j < heightSegments; j++)
				{
					triangle[ntri]   			= start_1 + 0;
					triangle[ntri + 1]		= start_1 + 1;
					triangle[ntri + 2]		= start_1 + 0 + re_0;
				
					triangle[ntri + 3]		= start_1 + 0 + re_0;
					triangle[ntri + 4]		= start_1 + 1;
					triangle[ntri + 5]		= start_1 + 0 + re_0 + 1;

					triangle[ntri + vertFrd]   			= posNxt + start_1 + 0 + re_0;
					triangle[ntri + 1 + vertFrd]		= posNxt + start_1 + 1;
					triangle[ntri + 2 + vertFrd]		= posNxt + start_1;

					triangle[ntri + 3 + vertFrd]		= posNxt + start_1 + 0 + re_0 + 1;
					triangle[ntri + 4 + vertFrd]		= posNxt + start_1 + 1;
					triangle[ntri + 5 + vertFrd]		= posNxt + start_1 + 0 + re_0;
					
					ntri += 6;
					start_1 ++;
				}
				start_1 ++;
			}
			
			// The second pair of faces sits at z = ±width/2, spans depth along x, and is written
			// after the first pair's vertices and indices.
			localSizeZ = depth / depthSegments;
			
			ntri    = widthSegments * heightSegments * 6 * 2;
			start_0 = posNxt * 2;
			start_1 = start_0;
			vertFrd = depthSegments * heightSegments * 6;
			posNxt  = (depthSegments + 1) * (heightSegments + 1);
			
			for (int i = 0; i < depthSegments + 1; i++)
			{
				Vector3 vFrdB = new Vector3(i * localSizeZ - depth / 2, 0, width / 2);
				Vector3 vFrd  = shift - vFrdB;
				Vector3 vBckB = new Vector3(i * localSizeZ - depth / 2, 0, -width / 2);
				Vector3 vBck  = shift - vBckB;
				for (int j = 0; j < heightSegments + 1; j++)
				{
					p[start_0 ] = vFrdB + j / (float)heightSegments * vFrd + shift2;
					p[posNxt + start_0 ] = vBckB + j / (float)heightSegments * vBck + shift2;
				
					uv[start_0 ] = new Vector2( p[start_0].x /depth, j / (float)heightSegments);
					uv[posNxt + start_0 ] = new Vector2( p[posNxt + start_0 ].x /depth, j / (float)heightSegments);

					start_0 ++;
				}
			}
			
			// Same layout as the first pair, but here the +z face gets the order (s + re, s + 1,
			// s) and the -z face (s, s + 1, s + re).
			for (int i = 0; i < depthSegments; i++)
			{
				int re_0 = heightSegments + 1;
				
				for (int j = 0; j < heightSegments; j++)
				{
					triangle[ntri]				= start_1 + re_0;
					triangle[ntri + 1]			= start_1 + 1;
					triangle[ntri + 2]			= start_1;
				
					triangle[ntri + 3]			= start_1 + re_0 + 1;
					triangle[ntri + 4]			= start_1 + 1;
					triangle[ntri + 5]			= start_1 + re_0;

					triangle[ntri + vertFrd]   	= posNxt + start_1;
					triangle[ntri + 1 + vertFrd] = posNxt + start_1 + 1;
					triangle[ntri + 2 + vertFrd] = posNxt + start_1 + re_0;
				
					triangle[ntri + 3 + vertFrd] = posNxt + start_1 + re_0;
					triangle[ntri + 4 + vertFrd] = posNxt + start_1 + 1;
					triangle[ntri + 5 + vertFrd] = posNxt + start_1 + re_0 + 1;
					
					ntri += 6;
					start_1 ++;
				}
				start_1 ++;
			}
			//BOTTOM GRID
			localSizeZ = width / widthSegments;
			// The base grid has depthSegments + 1 rows along x and widthSegments + 1 columns along
			// z. It is written from the +x, +z corner toward -x, -z, after both side pairs.
			float   localSize2 = depth / depthSegments;

			start_0 = (widthSegments + 1) * (heightSegments + 1) * 2 + (depthSegments + 1) * (heightSegments + 1) * 2;
			ntri = widthSegments * heightSegments * 6 * 2 + depthSegments * heightSegments * 6 * 2;

			int start_bottom = start_0;

			
			for (int row = 0; row < depthSegments + 1; row++)
			{
				for (int col = 0; col < widthSegments + 1; col++)
				{
					p[start_0 ]     = new Vector3(depth / 2 - localSize2 * row, 0, width / 2 - col * localSizeZ) + shift2;
					uv[start_0 ]    = new Vector2(col / (float)widthSegments, row / (float) depthSegments);
					start_0 ++;
				}
			}
			
			// Base quads use the row-major layout with rows of widthSegments + 1; start_bottom
			// skips each row's last vertex.
			for (int i = 0; i < depthSegments; i++)
			{
				int re_0 = widthSegments + 1;
				
				for (int j = 0; j < widthSegments; j++)
				{
					triangle[ntri]   			= start_bottom + re_0;
					triangle[ntri + 1]		= start_bottom + 1;
					triangle[ntri + 2]		= start_bottom;
				
					triangle[ntri + 3]		= start_bottom + re_0 + 1;
					triangle[ntri + 4]		= start_bottom + 1;
					triangle[ntri + 5]		= start_bottom + re_0;
				
					ntri += 6;
					start_bottom ++;
				}
				start_bottom ++;
			}
			
			mesh.vertices  = p;
			mesh.uv        = uv;
			mesh.triangles = triangle;
			
			// Normals are recomputed from the triangles. No face shares vertices with another, so
			// each face's normals stay separate.
			mesh.RecalculateNormals();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.Optimize();
			mesh.RecalculateBounds();
			return mesh;
		}
		
		/// <summary>
		/// This primitive creates a ring mesh.
		/// </summary>
		/// <param name="radius0">The first radius of the ring.</param>
		/// <param name="radius1">The second radius of the ring.</param>
		/// <param name="segments">Number of segments in its heights.</param>
		public static Mesh Ring(float radius0,float radius1,int segments, Mesh m = null)
		{
			// Builds a flat annulus in the XZ plane at y = 0 between radius0 and radius1. It is a
			// strip of two triangles per segment, with every normal pointing up.
			Mesh mesh;

			if (m != null)
				mesh = m;
			else
				mesh           = new Mesh();

			radius0   = Mathf.Clamp(radius0,0.0f,100.0f);
			radius1  = Mathf.Clamp(radius1,0.0f,100.0f);
			segments = Mathf.Clamp(segments,3,100);
		
			
			mesh.Clear();
			
			// Two vertices per segment: the even index at radius0 and the odd at radius1, so
			// segment i owns vertices 2i and 2i + 1.
			int vertices      = segments * 2;
			int Triangles     = segments * 2;
			
			if (vertices > 60000)
				return null;
			
			Vector3[] v                 = new Vector3[vertices];
			Vector3[] n                 = new Vector3[vertices];
			Vector2[] uv                = new Vector2[vertices];
			int[] triang                = new int[Triangles * 3];
			
			int temp = 0;

			for ( int i = 0 ; i < segments; i++ )
			{
				float angle   = (float)i / (float)segments * Mathf.PI * 2;
				Vector3 sv    = new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle));
				// The radius1 circle maps to UV radius 0.5 and the radius0 circle to 0.5 × radius0
				// / radius1, keeping the UV ring in proportion. Example: radius0 0.5 and radius1 1
				// give ratio 0.25.
				float ratio   = 0.5f * (radius0 / radius1); //calculate ration
				Vector2 uv1   = new Vector2(sv.x * 0.5f, sv.z * 0.5f);
				Vector2 uv2   = new Vector2(sv.x * ratio, sv.z * ratio);
				Vector2 uvc   = new Vector2(0.5f, 0.5f);

				v[temp]       = new Vector3(sv.x * radius0, 0, sv.z * radius0);
				n[temp]       = new Vector3(0, 1, 0);
				uv[temp]      = uvc + uv2;

				v[temp+1]     = new Vector3(sv.x * radius1, 0, sv.z * radius1);
				n[temp+1]     = new Vector3(0, 1, 0);
				uv[temp+1]    = uvc + uv1;

				temp += 2;
			}
			
			int vertex = 0;
			int iTri   = 0;
		
			// Segment i's quad spans vertices 2i, 2i + 1, 2i + 2 and 2i + 3 and is split into two
			// triangles.
			for(int i = 0; i < segments; i++)
			{
				triang[iTri]      = vertex;
				triang[iTri + 1]  = vertex + 1;
				triang[iTri + 2]  = vertex + 3;
				
				
				triang[iTri + 3]  =  vertex + 2;
				triang[iTri + 4]  = vertex + 0;
				triang[iTri + 5]  = vertex + 3;
			
				// from last to first we need these adjustment
				if (i == segments - 1)
				{
					// On the last segment, 2i + 2 and 2i + 3 would lie past the arrays. They are
					// replaced by 0 and 1, the first segment's pair, which closes the ring.
					triang[iTri + 2]  = 1;
					triang[iTri + 3]  = 0;
					triang[iTri + 5]  = 1;
				}

				vertex += 2;
				iTri   += 6;
			}
			
			mesh.vertices   = v;
			mesh.normals    = n;
			mesh.uv         = uv;
			mesh.triangles  = triang;
			mesh.RecalculateBounds();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.Optimize ();
			return mesh;
		}

		/// this primitive creates a torus mesh.
		/// torusRadius torus radius
		/// coneRadius torus tube radius
		/// torusSegments torus segments
		/// coneSegments torus tube sides
		/// the default configuration is torusRadius = 1.0; coneRradius = 0.5;
		/// torusSegments = 32;
		/// coneSegments = 16;
		public static Mesh Torus(float torusRadius,float coneRadius,int torusSegments, int coneSegments, Mesh m = null)
		{
			// Builds a torus in the XZ plane. Rings of coneSegments + 1 vertices around a tube of
			// radius coneRadius are placed along a circle of radius torusRadius. The whole torus
			// is lowered by coneRadius so its top touches y = 0. Normals point from the tube's
			// centre line to each vertex.
			Mesh mesh;

			if (m != null)
				mesh = m;
			else
				mesh           = new Mesh();

			torusRadius   = Mathf.Clamp(torusRadius,0.0f,100.0f);
			coneRadius    = Mathf.Clamp(coneRadius,0.0f,100.0f);
			torusSegments = Mathf.Clamp(torusSegments,3,250);
			coneSegments  = Mathf.Clamp(coneSegments,3,100);
			
			mesh.Clear();
			
			// There are 2 × coneSegments × torusSegments triangles and torusSegments + 1 rings of
			// coneSegments + 1 vertices. The extra ring, and the extra vertex in each ring, repeat
			// the first for the UV seams.
			int triangles = 2 * coneSegments * torusSegments;
			int vertices  = 0;
			
			vertices = (torusSegments + 1) * (coneSegments + 1);
			
			if (vertices > 60000)
				return null;
			
			Vector3[] vert       = new Vector3[vertices];
			Vector3[] norm       = new Vector3[vertices];
			Vector2[] uv         = new Vector2[vertices];
			int[] tri            = new int[triangles * 3];
			
			float angle  = 0.0f;
			// angle is advanced before use, so pass i places its centre at (i + 1) × step.
			float step      = (2f * Mathf.PI) / torusSegments;

			Vector3 prevCenter = new Vector3(0, 0, 0);
			Vector3 curCenter = new Vector3(0, 0, 0);
			
			int iTriangle      = 0;

			int iVertex      = 0;
			
			Vector3 shift = Vector3.zero;

				shift = new Vector3(0, -coneRadius, 0);	

			
			// The loop runs torusSegments + 2 times. The first pass only primes prevCenter and
			// curCenter, and each later pass i writes ring i - 1. Pass i also writes quads from
			// ring i - 1 to ring i, which the next pass fills in, hence the final extra pass.
			// Example: torusSegments 3 writes rings 0..3 in passes 1..4, and ring 3 at 5 × step
			// lands on ring 0 at 2 × step plus one full turn.
			for (int i = 0; i <= torusSegments+1 ; i ++)
			{
				
				angle += step;
				
				prevCenter = curCenter;
				curCenter = new Vector3(torusRadius * Mathf.Cos(angle), 0, torusRadius * Mathf.Sin(angle));
				
				if ( i > 0 )
				{

					// tempCenter is the chord from the previous centre and diffCenter their sum.
					// Both lie in the XZ plane, so cross is vertical. Crossing cross with the
					// chord gives a horizontal direction at right angles to the chord. The two
					// unit vectors span the plane of the tube's cross-section.
					Vector3 tempCenter =  curCenter - prevCenter;
					Vector3 diffCenter =  curCenter + prevCenter;
					Vector3 cross      =  Vector3.Cross(tempCenter, diffCenter);
					diffCenter         =  Vector3.Cross(cross, tempCenter);
					diffCenter.Normalize ();
					cross.Normalize ();


					// coneAngle is also advanced before use, so vertex 0 and vertex coneSegments
					// land one full turn apart at the same place, giving the seam its own vertex
					// pair.
					float coneAngle = 0f;
					float angleStep = (2f * Mathf.PI) / coneSegments;
					
					for (int j = 0; j <= coneSegments; j++)
					{
						coneAngle  += angleStep;
						float tempX     = coneRadius * Mathf.Sin(coneAngle);
						float tempY     = coneRadius * Mathf.Cos(coneAngle);
						Vector3 temp3   = diffCenter * tempX + cross * tempY;
						
						if(shift != Vector3.zero)vert[iVertex]    = curCenter + temp3  + shift;
						else 		 vert[iVertex]    = curCenter + temp3 ;

						norm[iVertex]    = temp3.normalized;
						
						// u runs from 1 down toward 0 as the rings advance, and v runs 0 to 1
						// around the tube.
						uv[iVertex]      = new Vector2(1.0f - (float)(i-1)/(float)torusSegments, (float)j / (float)coneSegments);
						
						iVertex++;
					} 
				
					if (i <= torusSegments)
					{
						// start0 is the ring written in this pass and start1 the ring the next
						// pass writes.
						int start0 = (i - 1) * (coneSegments + 1);
						int start1 = i * (coneSegments + 1);

						int sstep = 0;
						for ( int j = 0; j < coneSegments; j++)
						{
							tri[iTriangle] = start1 + sstep;
							tri[iTriangle + 1] =  start0 + 1 + sstep;
							tri[iTriangle + 2] = start0 + sstep;

							tri[iTriangle + 3] = start1 + 1 + sstep;
							tri[iTriangle + 4] = start0 + 1 + sstep;
							tri[iTriangle + 5] = start1 + sstep;
							iTriangle +=6;

							sstep ++;
						}
					}
				}
			}
			
			mesh.vertices   = vert;
			mesh.triangles  = tri;
			mesh.normals    = norm;
			mesh.uv         = uv;
			mesh.RecalculateBounds();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.Optimize ();
			return mesh;
		}
		
		
		
		/// <summary>
		/// This primitive creates a tube mesh.
		/// </summary>
		/// <param name="radius0">The first radius of the tube.</param>
		/// <param name="radius1">The second radius of the tube.</param>
		/// <param name="height">The height of the tube.</param>
		/// <param name="sides">Number of sides of the tubee.</param>
		/// <param name="heightSegments">Number of segments in its height.</param>
		/// <param name="slice">Creates a slice of the tube without the given angle.</param>
		public static Mesh Tube(float radius0, float radius1, float height, int sides, int heightSegments, float slice, Mesh m = null)
		{
			// Builds a thick-walled tube centred vertically on the origin, optionally with a wedge
			// removed. It has a wall at radius1 with outward normals and a wall at radius0 with
			// inward normals, plus top and bottom ring caps. When a wedge is cut, two flat end
			// faces are added. slice is the removed angle in degrees.
			Mesh mesh;

			if (m != null)
				mesh = m;
			else
				mesh           = new Mesh();

			radius0          = Mathf.Clamp(radius0,0.0f,100.0f);
			radius1          = Mathf.Clamp(radius1,0.0f,100.0f);
			height           = Mathf.Clamp(height,0.0f,100.0f);

			sides            = Mathf.Clamp(sides,3,100);
			heightSegments   = Mathf.Clamp(heightSegments,1,100);
			slice			 = Mathf.Clamp(slice, 0.0f, 360f);
			
			// slice becomes the removed fraction of a full turn: 90 degrees gives 0.25.
			slice = slice / 360f;

			mesh.Clear();
			
			heightSegments = Mathf.Clamp(heightSegments,1,250);
			sides          = Mathf.Clamp(sides,3,250);
			
			// Get Slice Angle
			int sliceLength		= (int)(sides * (1f - slice));
			// sliceLength is the number of whole side segments kept, and sliceAngle is the exact
			// end angle. Example: sides 10 and slice 45 degrees give 10 × 0.875 = 8.75, truncated
			// to 8 segments. The last column then moves to 0.875 × 2π, so the opening matches the
			// requested angle.
			float sliceAngle    = (1f - slice) * 2f * Mathf.PI;
			
			// A slice that leaves less than one segment, such as 360 degrees, truncates to 0; one
			// segment is kept so the loops and arrays are not empty.
			if (sliceLength == 0)
				sliceLength     = 1;
			
			int startCapVertices= 0;
			
			// rectTriangles covers both walls, and the second wall's indices start at startTri.
			// circTriangles is used as a vertex count: two vertices per column in each of the top
			// and bottom caps. delFaces is the cap index count, split in half between top and
			// bottom.
			int rectTriangles   = sliceLength * 6* heightSegments * 2;
			int circTriangles   = (sliceLength + 1) * 2 *2;
			
			int delFaces        = sliceLength * 3 * 2 * 2;
			int tris			= 0;
			
			int addTris			= 0;
			// The 8 end-face vertices and 12 end-face indices are added only when part of the turn
			// is removed.
			if (sliceLength < sides)
			{
				tris = 12;
				addTris = 8;
			}
			// Wall vertices are sliceLength + 1 columns of heightSegments + 1, doubled for the two
			// walls; the radius0 wall starts at half.
			startCapVertices    = (sliceLength + 1) * (heightSegments + 1) * 2;
			
			if ((startCapVertices + circTriangles) > 60000)
				return null;
			
			Vector3[] v         = new Vector3[startCapVertices +  circTriangles + addTris];
			Vector3[] n         = new Vector3[startCapVertices + circTriangles + addTris];
			Vector2[] uv        = new Vector2[startCapVertices + circTriangles + addTris];
			int[] triangle      = new int[rectTriangles + delFaces + tris];
			Vector3 pos = Vector3.zero;
			
			int half      = startCapVertices / 2;
			int startTri  = rectTriangles / 2;
			
			Vector3 shift = Vector3.zero;

				// Lowers everything by height/2 so the tube spans -height/2 to height/2.
				shift = new Vector3(0, -height / 2, 0);

			
			int count = 0;
			int iTriangle = 0;
			int stepUp = 0;

			float step = height / heightSegments;
			
			// Column i's radius1 vertex goes at count and its radius0 twin at count + half, so
			// both walls share one loop and one index layout.
			for (int i = 0; i <= sliceLength; i++)
			{
				float angle = (float)i / (float)sides * Mathf.PI * 2;
				
				// Snapping the last column to sliceAngle puts it at 2π when slice is 0,
				// duplicating the first column. The walls and caps then close without wrap-around
				// indices.
				if (i == sliceLength)
					angle = sliceAngle;
				
				Vector3 start   = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)).normalized;
				float heigth  = 0.0f;
				
				for(int j = 0; j <= heightSegments;j++)
				{
					// Build Mesh - Faces and angles
					v[count] = pos + start * radius1 + new Vector3(0, heigth, 0) + shift;
					n[count] = start;
					// u is i / sides, so for a cut tube it stops short of 1 at the opening.
					uv[count] = new Vector2((float)i / (float)sides, (float)j / (float)heightSegments);
						
					v[count + half] = (pos + start * radius0 + new Vector3(0, heigth, 0) + shift);
					n[count + half] = -start;
					uv[count + half] = new Vector2((float)i / (float)sides, (float)j / (float)heightSegments);
					
					count ++;
					heigth += step;
				}
			}
			//create rect faces:
			for(int i = 0; i < sliceLength; i++)
			{
				// Same column-by-column quads as Cone's wall. The radius0 wall gets the same quads
				// offset by half with reversed winding, written startTri indices later.
				int startRec = (i + 1) * (heightSegments + 1);
				for(int j = 0; j < heightSegments; j++)
				{
					//in
					triangle[iTriangle]    = stepUp;
					triangle[iTriangle + 1]    = stepUp + 1;
					triangle[iTriangle + 2]    = startRec;
					
					triangle[iTriangle + 3]    = startRec ;
					triangle[iTriangle + 4]    = stepUp+ 1;
					triangle[iTriangle + 5]    = startRec + 1;

					triangle[iTriangle + startTri]    = startRec + half;
					triangle[iTriangle + 1 + startTri]    = stepUp + half + 1;
					triangle[iTriangle + 2 + startTri]    = stepUp + half;
					

					
					triangle[iTriangle + 3 + startTri]    = startRec + half + 1;
					triangle[iTriangle + 4 + startTri]    = stepUp + half + 1;
					triangle[iTriangle + 5 + startTri]    = startRec + half;
					
					// SetupNext
					iTriangle     += 6;
					stepUp ++;
					startRec ++;
				}
				// To skip to next start point
				stepUp ++;
			}
			
			//===========================================================
			//Cap
			//===========================================================
			count        = startCapVertices;
			// Each column has a top pair (radius0, radius1) at count and a bottom pair at count +
			// capHalf. Bottom cap indices go faceHalf after the top ones.
			iTriangle    = rectTriangles;
			int vertex   = count;
			int capHalf  = circTriangles / 2;
			int faceHalf = delFaces / 2;
			// Same UV scaling as Ring: radius1 maps to UV radius 0.5 and radius0 to 0.5 × radius0
			// / radius1.
			float ratio  = 0.5f * (radius0 / radius1);
			
			for (int i = 0; i <= sliceLength; i++)
			{
				float angle = (float)i / (float)sides * Mathf.PI * 2;
				
				if (i == sliceLength)
					angle = sliceAngle;
				
				Vector3 start   = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)).normalized;
				
				// top ring
				v[count]        = pos + start * radius0 + new Vector3(0, height, 0) + shift;
				n[count]        = new Vector3(0, 1, 0);
				v[count + 1]    = pos + start * radius1 + new Vector3(0, height, 0) + shift;
				n[count + 1]    = new Vector3(0, 1, 0);
				
				Vector2 uv1     = new Vector2(start.x * 0.5f, start.z * 0.5f);
				Vector2 uv2     = new Vector2(start.x * ratio, start.z * ratio);
				Vector2 uvc     = new Vector2(0.5f, 0.5f);
				
				uv[count]       = uvc + uv2;
				uv[count + 1]   = uvc + uv1;
				
				// bottom ring
				v[count + capHalf]      = pos + start * radius0 + shift;
				n[count + capHalf]      = new Vector3(0, -1, 0);
				v[count + capHalf + 1]  = pos + start * radius1 + shift;
				n[count + capHalf + 1]  = new Vector3(0, -1, 0);
				
				uv[count + capHalf]     = uvc + uv2;
				uv[count + capHalf + 1] = uvc + uv1;
				
				count += 2;
			}
			
			// Each span between column i and column i + 1 gets two top triangles and two bottom
			// triangles, the bottom wound the other way.
			for (int i = 0; i < sliceLength; i ++)
			{
				int nextTop    = startCapVertices + (i + 1) * 2;
				int nextBottom = startCapVertices + capHalf + (i + 1) * 2;
				
				triangle[iTriangle    ]  = nextTop;
				triangle[iTriangle + 1]  = vertex + 1;
				triangle[iTriangle + 2]  = vertex;
				
				triangle[iTriangle + 3]  = nextTop + 1;
				triangle[iTriangle + 4]  = vertex + 1;
				triangle[iTriangle + 5]  = nextTop;
				
				triangle[iTriangle + faceHalf    ]  = vertex + capHalf;
				triangle[iTriangle + faceHalf + 1]  = vertex + capHalf + 1;
				triangle[iTriangle + faceHalf + 2]  = nextBottom;
				
				triangle[iTriangle + faceHalf + 3]  = nextBottom;
				triangle[iTriangle + faceHalf + 4]  = vertex + capHalf + 1;
				triangle[iTriangle + faceHalf + 5]  = nextBottom + 1;
				
				iTriangle	+= 6;
				vertex		+= 2;
			}
						
			// Each end face copies four wall corners of the first or last column: bottom and top
			// on both walls. The copies are new vertices, so they can carry a flat normal and
			// their own UVs.
			if (sliceLength < sides)
			{
				count       = rectTriangles + delFaces;
				vertex		= startCapVertices + circTriangles;
				
				// Column c's radius1 vertex at row r is c × (heightSegments + 1) + r, and its
				// radius0 twin is half further on. So 0 and heightSegments are the first column's
				// bottom and top on the radius1 wall.
				v[vertex + 0] = v[0];
				v[vertex + 1] = v[half];
				v[vertex + 2] = v[heightSegments];
				v[vertex + 3] = v[half + heightSegments];
				v[vertex + 4] = v[sliceLength * (heightSegments + 1) +  heightSegments];
				v[vertex + 5] = v[sliceLength * (heightSegments + 1) + half];
				v[vertex + 6] = v[sliceLength * (heightSegments + 1) ];
				v[vertex + 7] = v[sliceLength * (heightSegments + 1) + half + heightSegments];
			
				triangle[count ] = vertex;
				triangle[count + 1] = vertex + 1;
				triangle[count + 2] = vertex + 2;
				
				triangle[count + 3] = vertex + 3;
				triangle[count + 4] = vertex + 2;
				triangle[count + 5] = vertex + 1;
			
				triangle[count + 6] = vertex + 4;
				triangle[count + 7] = vertex + 5;
				triangle[count + 8] = vertex + 6;
				
				triangle[count + 9] = vertex + 7;
				triangle[count + 10] = vertex + 5;
				triangle[count + 11] = vertex + 4;
				
				// The face normal is the normalised cross product of two copied edges.
				n[vertex + 0] = Vector3.Cross(v[vertex + 1] - v[vertex], v[vertex + 2] -  v[vertex]).normalized;
				n[vertex + 1] = n[vertex + 0];
				n[vertex + 2] = n[vertex + 0];
				n[vertex + 3] = n[vertex + 0];
				
				n[vertex + 4] = Vector3.Cross(v[vertex + 5] - v[vertex + 4], v[vertex + 6] -  v[vertex + 4]).normalized;
				n[vertex + 5] = n[vertex + 4];
				n[vertex + 6] = n[vertex + 4];
				n[vertex + 7] = n[vertex + 4];
				
				uv[vertex + 0] = new Vector2(1, 1);
				uv[vertex + 1] = new Vector2(0, 1);
				
				uv[vertex + 2] = new Vector2(1, 0);
				uv[vertex + 3] = new Vector2(0, 0);
				
				uv[vertex + 4] = new Vector2(1, 1);
				uv[vertex + 5] = new Vector2(0, 0);
				
				uv[vertex + 6] = new Vector2(1, 0);
				uv[vertex + 7] = new Vector2(0, 1);
			}
			
			mesh.vertices   = v;
			mesh.normals    = n;
			mesh.uv         = uv;
			mesh.triangles  = triangle;
			mesh.RecalculateBounds();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.Optimize ();
			return mesh;
		}

		/// <summary>
		/// This primitive creates a cylinder mesh.
		/// </summary>
		/// <param name="radialSegments">Number of segments between sides.</param>
		/// <param name="heightSegments">Number of vertical segments.</param>
		/// <param name="radius">Radius of the sphere.</param>
		/// <param name="height">Height of the cylinder.</param>
		public static Mesh Cylinder ( int radialSegments,int heightSegments , float radius, float height, Mesh m = null)
		{
			// Builds a cylinder standing on y = 0 and rising to height, with a side wall and two
			// flat caps; normals are recomputed from the triangles. It sets only lower limits on
			// the segment counts and does not clamp radius or height.
			Mesh mesh;

			if (m != null)
				mesh = m;
			else
				mesh           = new Mesh();

			mesh.Clear();
			
			const int minRadial = 3;
			const int minHeight = 1;
			
			// MD refers to the same Mesh as mesh, so returning it returns the filled mesh.
			Mesh MD = mesh;
			
			float H = height;
			
			if (radialSegments < minRadial)
				radialSegments = minRadial;
			
			if (heightSegments < minHeight)
				heightSegments = minHeight;
			
			int radialSegmentsPlus  = radialSegments + 1;
			int heightSegmentsPlus = heightSegments + 1;
			
			// A grid of heightSegmentsPlus rows by radialSegmentsPlus columns; the extra column
			// repeats the first for the UV seam.
			int vertexCount = radialSegmentsPlus * heightSegmentsPlus;
			
			int numVertices = vertexCount;
			int numIndices  = radialSegments * heightSegments * 2;
			
			Vector3[] cylPos  = new Vector3[vertexCount];
			Vector2[] cylUV   = new Vector2[numVertices];
			// Index layout: first (radialSegments - 2) × 3 indices for the cap on row 0, then six
			// per wall quad, then (radialSegments - 2) × 3 for the cap on the top row. A convex
			// polygon with n corners needs n - 2 triangles.
			int[] cylTri      = new int[( ( numIndices) + ( ( radialSegments - 2 ) * 2 ) ) * 3];
			
			float heightStep  = H / heightSegments;
			float angleStep   = Mathf.PI* 2 / radialSegments;
			
			float xUV         = 1.0f / radialSegments;
			float yUV         = 1.0f / heightSegments;
			
			for ( int i = 0; i < heightSegmentsPlus; i++ )
			{
				for ( int j = 0; j < radialSegmentsPlus; j++ )
				{					
					float angle = j * angleStep;
					// Setting the seam column's angle to exactly 0 instead of 2π puts it on the
					// first column's position without rounding drift.
					if(j == radialSegmentsPlus - 1)angle = 0 ;

					cylPos[i*radialSegmentsPlus+j] = new Vector3( radius * Mathf.Cos(angle),i*heightStep , radius * Mathf.Sin(angle));

					cylUV[i*radialSegmentsPlus+j]  = new Vector2(j*xUV,i*yUV);
					
					// Each row from 1 up adds the quads between row i - 1 and row i, stored after
					// the row-0 cap's indices.
					if (i != 0 && j < radialSegmentsPlus - 1)
					{
						int posTriCyl =( ( radialSegments - 2 ) *3 )  + (( i - 1 )*radialSegments*6 + (j * 6) );
						
						cylTri[posTriCyl]    = i *radialSegmentsPlus + j;
						cylTri[posTriCyl+1]  = i *radialSegmentsPlus + j + 1;
						cylTri[posTriCyl+2]  = (i-1)*radialSegmentsPlus + j;
						
						cylTri[posTriCyl+3]  = (i-1)*radialSegmentsPlus + j;
						cylTri[posTriCyl+4]  = i *radialSegmentsPlus + j + 1;
						cylTri[posTriCyl+5]  = (i-1)*radialSegmentsPlus + j + 1;
					}
				}	
			}
			
			// Caps are triangulated as a zigzag across the polygon, taking the next corner
			// alternately from the low end (parity) and the high end (end). Example for
			// radialSegments 5, with corners 0..4: (4, 0, 1), (4, 1, 2), (3, 4, 2).
			bool swap = true;
			
			int parity = 0;
			int start  = 0;
			int end    = 0;
			int down   = vertexCount - radialSegmentsPlus;
			
			for( int i = 0; i < radialSegments - 2; i ++)
			{
				// hsi indexes the row-0 cap at the start of the array, and bsi the top-row cap
				// after the wall quads.
				int hsi = i * 3;
				int bsi = ( radialSegments - 2 + numIndices ) * 3 + i * 3;
				
				// The first triangle starts from the last distinct corner, radialSegmentsPlus - 2,
				// and spans corners 0 and 1.
				if( i == 0 )
				{
					start  = 0;
					parity = 1;
					end    = radialSegmentsPlus - 2;
					
					swap = true;
				}
				else if( swap )
				{
					start = end;
					end--;
				}
				else
				{
					start = parity;
					parity++;
				}
				
				swap = !swap;
				
				cylTri[hsi]     = end;
				cylTri[hsi + 1] = start;
				cylTri[hsi + 2] = parity;
				
				// The top-row cap uses the same corners offset by down, the first vertex of the
				// top row, in reverse order so it faces the other way.
				cylTri[bsi]     = down+parity;
				cylTri[bsi + 1] = down+start;
				cylTri[bsi + 2] = down+end;
				
			}
			
			mesh.vertices  = cylPos;
			mesh.uv        = cylUV;
			mesh.triangles = cylTri;
			mesh.RecalculateNormals();
			mesh.RecalculateBounds();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			return MD;
		}
		
		/// <summary>
		/// This primitive creates a sphere mesh.
		/// </summary>
		/// <param name="radius">Radius of the sphere.</param>
		/// <param name="segments">Number of segments.</param>
		/// <param name="hemisphere">number for the upper and lower sphere (0-1)</param>
		/// <param name="innerRadius">Hollow inner side with the given thickness.</param>
		public static Mesh Sphere (float radius, int segments, float hemisphere, float innerRadius, Mesh m = null)
		{
			// Builds a sphere, or the lower part of one when hemisphere is below 1, centred
			// vertically on the origin. When the top is cut, the opening is closed by a flat disc.
			// If innerRadius is above 0, it is closed instead by an inner shell with inward
			// normals, joined to the outer shell by a flat ring.
			Mesh       mesh;


			if (m != null)
				mesh = m;
			else
				mesh           = new Mesh();

			radius            = Mathf.Clamp(radius,0.0f,100.0f);
			segments          = Mathf.Clamp(segments,4,100);
			hemisphere        = Mathf.Clamp(hemisphere,0.0f,1.0f);
			
			mesh.Clear();
			
			// Rows run from the bottom pole to the top pole (semiHeight of them) and columns go
			// around (hSides), the last repeating the first at 2π. angleH and angleV are the row
			// and column steps as fractions of π and 2π.
			int semiHeight   = segments - 1;
			int hSides        = segments;
			
			// hemisphere 1 keeps the whole sphere and 0 keeps nothing. lrange is the cosine
			// threshold below which rows are cut off. Example: 0.5 gives lrange = 0, which keeps
			// the lower half.
			float lrange     = 1f - hemisphere * 2;
			
			float angleH      = 1.0f/(semiHeight - 1);
			float angleV      = 1.0f/(hSides - 1);
			
			float pos         = 0;
			
			// radog ends as the number of rows kept, and lradog as minus the height of the last
			// kept row. A full sphere keeps every row, with lradog = -radius.
			int   radog       = semiHeight;
			float lradog      = -radius;
			
			//For loop to evaluate the step number.
			// it looks a mess but the idea is to calculate the vertices which are (for hemispheres) lower then the lower half point of the sphere..
			for (int i = 0; i < semiHeight; i++)
			{
				// Example: segments 5 gives semiHeight 4 and cosines 1, 0.5, -0.5 and -1 for rows
				// 0..3. With hemisphere 0.5, lrange is 0 and the loop stops at row 2. So radog = 2
				// and lradog = 0.5 × radius, with the last kept row at y = -0.5 × radius before
				// shifting.
				float valueM = Mathf.Cos(-Mathf.PI * 2 + Mathf.PI * i*angleH);
				if(valueM < lrange)
				{
					radog = i;
					lradog = pos * radius;
					break;
				}
				pos = valueM;
			}
			
			// Index count for radog bands. A full sphere drops one band's worth, and a hollow cut
			// doubles the shell and adds the joining ring.
			int triangles     = 0;
			triangles         = radog * hSides * 6;
			
			int vertices      = segments + 1;
			int centerVertice = segments * 3;
			
			if(radog == semiHeight)
				triangles    -= hSides * 3;
			
			vertices  = (radog + 1) * (hSides + 1);
			
			if(radog == semiHeight)
				vertices -= hSides + 1;
			
			// The inner shell is built only for a cut sphere; for a full sphere innerRadius has no
			// effect.
			if(innerRadius > 0 && radog < semiHeight)
			{
				vertices  *= 2;
				triangles *= 2;
				
				vertices      += hSides * 2;
				triangles     += hSides * 3;
				
			}
			
			
			Vector3  shift         = Vector3.zero;
			// shift centres the kept part vertically. Before shifting it spans -radius to -lradog,
			// so moving it by lradog + (radius - lradog) / 2 puts its ends at ±(radius - lradog) /
			// 2. In the example, shift is 0.75 × radius and the part spans -0.25 × radius to 0.25
			// × radius; for a full sphere shift is 0.
			float hRadius = radius - lradog;
			shift = new Vector3(0, lradog + hRadius / 2, 0);
			
			
			if (vertices + hSides + 1 > 60000)
				return null;
			
			Vector3[] p            = new Vector3[vertices + hSides + 1];
			Vector3[] n            = new Vector3[vertices + hSides + 1];
			Vector2[] uv           = new Vector2[vertices + hSides + 1];
			int[] triang           = new int[triangles + centerVertice];
			
			int count              = 0;
			int ntri               = 0;
			
			// Rows run from bottom to top: v = -cos(π i angleH) goes from -1 at row 0 to 1 at the
			// last row.
			for (int i = 0; i < radog; i++)
			{
				float v  = -Mathf.Cos(-Mathf.PI * 2 + Mathf.PI * i * angleH); //Vertical position
				float rv = Mathf.Sin(Mathf.PI * i * angleH);
				
				for (int j = 0; j < hSides; j++)
				{
					float x   = Mathf.Sin(2 * Mathf.PI * j * angleV) * rv; //Horizontal position on Circle
					float z   = Mathf.Cos(2 * Mathf.PI * j * angleV) * rv; //Same here
					
					p[count] = new Vector3(x, v, z) * radius + shift;
					n[count] = new Vector3(x, v, z);
					
					uv[count] = new Vector2(1f - j * angleV, i * angleH);
					
					// The indices are written from ntri + 5 down to ntri. The inner shell below
					// lists the same triangles with their corners in reverse order, so it faces
					// inward.
					if (i < radog - 1 && j < hSides - 1)
					{
						triang[ntri+5] = (i + 1) * hSides + j;
						triang[ntri+4] = i * hSides + j + 1;
						triang[ntri+3] = i * hSides + j;
						
						triang[ntri+2] = (i + 1) * hSides + j + 1;
						triang[ntri+1] = i * hSides + j + 1;
						triang[ntri] = (i + 1) * hSides + j;
						
						ntri += 6;
					}
					count ++;
				}
			}
			
			
			
			int start0 = count;
			
			if (radog < semiHeight)
			{
				// Calculates the second sphere
				if(innerRadius > 0)
				{
					int start1    = start0;
					
					// rad and innerRad are the last kept row's height on the outer and inner
					// sphere. shiftV moves the inner shell so its last row lies at the same height
					// as the outer one's.
					float rad      = - Mathf.Cos(-Mathf.PI * 2 + Mathf.PI * (radog - 1) * angleH) * radius;
					float innerRad = - Mathf.Cos(-Mathf.PI * 2 + Mathf.PI * (radog - 1) * angleH) * innerRadius;
					
					Vector3 shiftV   = new Vector3(0, rad - innerRad, 0);
					
					for (int i = 0; i < radog; i++)
					{
						float v = -Mathf.Cos(-Mathf.PI * 2 + Mathf.PI * i * angleH);
						
						float rv = Mathf.Sin(Mathf.PI * i * angleH);
						
						for (int j = 0; j < hSides; j++)
						{
							float x   = Mathf.Sin(2 * Mathf.PI * j * angleV) * rv; //Horizontal position on Circle
							float z   = Mathf.Cos(2 * Mathf.PI * j * angleV) * rv; //Same here
							
							p[count] = new Vector3(x, v, z) * innerRadius + shift + shiftV;
							// Inner normals point toward the centre.
							n[count] = - new Vector3(x, v, z);
							
							uv[count]      = new Vector2(1f - j * angleV, i * angleH);
							
							if (i < radog - 1 && j < hSides - 1)
							{
								triang[ntri] = (i + 1) * hSides + j + start1;
								triang[ntri + 1] = i * hSides + j + 1 + start1;
								triang[ntri + 2] = i * hSides + j + start1;
								
								triang[ntri + 3] = (i + 1) * hSides + j + 1 + start1;
								triang[ntri + 4] = i * hSides + j + 1 + start1;
								triang[ntri + 5] = (i + 1) * hSides + j + start1;
								ntri += 6;
							}
							count ++;
						}
					}
					
					// The joining ring has one outer rim vertex and one inner rim vertex per
					// column, interleaved, both with up normals and planar UVs. The inner rim's UV
					// radius is scaled by innerRadius / radius.
					start0       = count;
					
					float v1     = -Mathf.Cos(-Mathf.PI * 2 + Mathf.PI * (radog - 1) * angleH);
					float rv1    = Mathf.Sin(Mathf.PI * (radog - 1) * angleH);
					
					int start2   = start0;
					
					count        = start2;
					
					for (int i = 0; i < hSides; i++)
					{
						float x   = Mathf.Sin(2* Mathf.PI * i * angleV) * rv1; //Horizontal position on Circle
						float z   = Mathf.Cos(2* Mathf.PI * i * angleV) * rv1; //Same here
						
						Vector3 l = new Vector3(x, v1, z);
						l.Normalize();
						
						p[count] = l * radius + shift;
						p[count + 1] = l * innerRadius + shift + shiftV;
						
						n[count]         =  new Vector3(0, 1, 0);
						n[count + 1]     =  new Vector3(0, 1, 0);
						
						Vector2 a1= new Vector2(l.x* 0.5f, l.z* 0.5f);
						Vector2 a2 = new Vector2(0.5f, 0.5f);
						Vector2 a3 = new Vector2(l.x * innerRadius / radius * 0.5f, l.z * innerRadius / radius * 0.5f);
						
						uv[count] = a2 + a1;
						uv[count + 1] = a2 + a3;
						
						count += 2;
					}

					// The ring needs hSides - 1 quads between consecutive rim pairs, and
					// semiHeight equals hSides - 1. Because the last column repeats the first, the
					// strip closes without wrapping.
					for( int i =0; i < semiHeight; i ++)
					{
						triang[ntri+2] = start2 + 1;
						triang[ntri+1] = start2 + 2;
						triang[ntri] = start2;

						triang[ntri+4] = start2 + 3;
						triang[ntri+5] = start2 + 1;
						triang[ntri+3] = start2 + 2;
						
						ntri    += 6;
						start2  += 2;
					}
				}
				else
				{
					// For a solid cut, a fan runs from the rim of the last kept row to a centre
					// vertex at the same height, with up normals.
					int start2   = start0;					
					count        = start0;

					float v1     = -Mathf.Cos(-Mathf.PI * 2 + Mathf.PI*(radog - 1)*angleH);
					float rv1    = Mathf.Sin(Mathf.PI*(radog-1)*angleH);
					
					
					// Base area
					for(int i = 0; i < hSides;i++)
					{
						float x   = Mathf.Sin(2* Mathf.PI*i*angleV) * rv1; //Horizontal position on Circle
						float z   = Mathf.Cos(2* Mathf.PI*i*angleV) * rv1; //Same here
						
						Vector3 l = new Vector3(x, v1, z);
						
						p[count] = l * radius + shift;
						n[count] = new Vector3(0, 1, 0);
					 
						Vector2 a1 = new Vector2(l.x * 0.5f, l.z * 0.5f);
						Vector2 a2 = new Vector2(0.5f, 0.5f);
						
						uv[count] = a2 + a1;
						
						count ++;
					}

					p[count] = new Vector3(0, -lradog, 0) + shift;
					n[count] = new Vector3(0, 1, 0);
					uv[count] = new Vector2(0.5f, 0.5f);

					count ++;
					
					for( int i =0; i < semiHeight; i ++)
					{
						triang[ntri+2] = start2;
						triang[ntri+1] = count - 1;
						
						// The last fan wraps back to the first rim vertex at start0 instead of
						// using the repeated column.
						if ( i == semiHeight - 1)
						{
							triang[ntri] = start0;		
						}
						else
						{
							triang[ntri] = start2 + 1;
						}
						
						ntri   += 3;
						start2 += 1;
					}
				}
			}
			
			mesh.vertices  = p;
			mesh.uv        = uv;
			mesh.triangles = triang;
			mesh.normals   = n;
			mesh.RecalculateBounds();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.Optimize();
			
			return mesh;
		}

		/// <summary>
		/// This primitive creates a stair mesh.
		/// </summary>
		/// <param name="stepwidth">the width of one step.</param>
		/// <param name="stepheight">the height of one step.</param>
		/// <param name="stepdepth">the depth of one step</param>
		/// <param name="stepcount">the amount of steps.</param>
		/// <param name="matrix"> Will be applied to all vertices</param>
		/// <param name="elevation">Distance of first step from ground level</param>
		public static Mesh Stair(float stepwidth, float stepheight, float stepdepth, int stepcount, Matrix4x4 matrix, float elevation = 0.0f)
		{
			// Builds a straight flight of stepcount steps climbing along +z, stepwidth wide and
			// centred on x = 0, with every vertex transformed by matrix. Each step has four quads
			// in 16 vertices: a riser, two side panels reaching down to y = -elevation, and a
			// tread. A back face and a bottom face close the flight. UVs are in world units rather
			// than 0 to 1.
			var mesh         = new Mesh();
			
			// The arrays hold 24 vertices and 12 triangles per step plus one more set. The loop
			// uses 16 vertices and 24 indices per step, and the closing faces use 8 vertices and
			// 12 indices after them. Example: stepcount 3 allocates 96 vertices and 144 indices.
			int triangles    = (12) * (stepcount + 1);
			int vertices     = (24) * (stepcount + 1);
			
			var p            = new Vector3[vertices];
			var uv           = new Vector2[vertices];
			int[] triang     = new int[triangles * 3];
			
			// depth and height are the whole flight's length and rise.
			float depth = (stepdepth * stepcount);
			float height = (stepheight * stepcount);

			float x = stepwidth/2;
			
			int q;
			for( q = 0; q < stepcount; q ++)
			{
				// The riser of step q stands at z = q × stepdepth from the step's floor to its
				// top. Only the first riser extends down by elevation.
				p[q*16 + 0] = matrix.MultiplyPoint(new Vector3(-x,    stepheight * q - (q == 0 ? elevation : 0), 				 stepdepth * q));
				p[q*16 + 1] = matrix.MultiplyPoint(new Vector3( x,    stepheight * q - (q == 0 ? elevation : 0), 				 stepdepth * q));
				p[q*16 + 2] = matrix.MultiplyPoint(new Vector3(-x,    stepheight * q + stepheight,        stepdepth * q));
				p[q*16 + 3] = matrix.MultiplyPoint(new Vector3( x,    stepheight * q + stepheight,        stepdepth * q));

				uv[q*16 + 0] = new Vector2(0, 0);
				uv[q*16 + 1] = new Vector2(stepwidth, 0);
				uv[q*16 + 2] = new Vector2(0, stepheight + ( q == 0 ? elevation : 0));
				uv[q*16 + 3] = new Vector2(stepwidth, stepheight + ( q == 0 ? elevation : 0));
				
				triang[q*24]       = q * 16 + 0;
				triang[q*24 + 1]   = q*16      + 2;
				triang[q*24 + 2]   = q*16      + 1;
				
				triang[q*24 + 3]   = q*16      + 2;
				triang[q*24 + 4]   = q*16      + 3;
				triang[q*24 + 5]   = q*16      + 1;
				
				// The side panels run from -elevation up to the top of step q, so each step's
				// sides form a column down to the floor.
				p[q*16 + 4] = matrix.MultiplyPoint(new Vector3( x,  -elevation , stepdepth * q));
				p[q*16 + 5] = matrix.MultiplyPoint(new Vector3( x,  -elevation , stepdepth * (q + 1)));		
				p[q*16 + 6] = matrix.MultiplyPoint(new Vector3( x,  stepheight * q + stepheight, stepdepth * q));
				p[q*16 + 7] = matrix.MultiplyPoint(new Vector3( x,  stepheight * q + stepheight, stepdepth * (q + 1)));

				uv[q*16 + 4] = new Vector2(0, 0);
				uv[q*16 + 5] = new Vector2(stepdepth, 0);
				uv[q*16 + 6] = new Vector2(0, stepheight * (q + 1 + elevation));
				uv[q*16 + 7] = new Vector2(stepdepth, stepheight * (q + 1 + elevation));
				
				triang[q*24 + 6]   = q*16 + 4;
				triang[q*24 + 7]   = q*16 + 6;
				triang[q*24 + 8]   = q*16 + 5;
				
				triang[q*24 + 9]   = q*16 + 6;
				triang[q*24 + 10]  = q*16 + 7;
				triang[q*24 + 11]  = q*16 + 5;

				p[q*16 + 8] = matrix.MultiplyPoint(new Vector3(-x,    -elevation , stepdepth * q));
				p[q*16 + 9] = matrix.MultiplyPoint(new Vector3(-x,    -elevation , stepdepth * (q + 1)));		
				p[q*16 + 10] = matrix.MultiplyPoint(new Vector3(-x,   stepheight * q + stepheight, stepdepth * q));
				p[q*16 + 11] = matrix.MultiplyPoint(new Vector3(-x,   stepheight * q + stepheight, stepdepth * (q + 1)));

				uv[q*16 + 8] = new Vector2(0, 0);
				uv[q*16 + 9] = new Vector2(stepdepth, 0);
				uv[q*16 + 10] = new Vector2(0, stepheight * (q + 1 + elevation));
				uv[q*16 + 11] = new Vector2(stepdepth, stepheight * (q + 1 + elevation));
				
				triang[q*24 + 12]   = q*16 + 9;
				triang[q*24 + 13]   = q*16 + 10;
				triang[q*24 + 14]   = q*16 + 8;
				
				triang[q*24 + 15]   = q*16 + 9;
				triang[q*24 + 16]   = q*16 + 11;
				triang[q*24 + 17]   = q*16 + 10;

				// The tread lies on top of step q, from its front edge to the next step's front
				// edge.
				p[q*16 + 12] = matrix.MultiplyPoint(new Vector3(-x, stepheight * q + stepheight, stepdepth * q));
				p[q*16 + 13] = matrix.MultiplyPoint(new Vector3(-x, stepheight * q + stepheight, stepdepth * (q + 1)));		
				p[q*16 + 14] = matrix.MultiplyPoint(new Vector3( x, stepheight * q + stepheight, stepdepth * q));
				p[q*16 + 15] = matrix.MultiplyPoint(new Vector3( x, stepheight * q + stepheight, stepdepth * (q + 1)));
				
				uv[q*16 + 12] = (Vector2)new Vector3 (0, 0);
				uv[q*16 + 13] = (Vector2)new Vector3 (stepdepth, 0);
				uv[q*16 + 14] = (Vector2)new Vector3 (0, stepwidth);
				uv[q*16 + 15] = (Vector2)new Vector3 (stepdepth, stepwidth);
				
				triang[q*24 + 18]   = q*16 + 13;
				triang[q*24 + 19]   = q*16 + 14;
				triang[q*24 + 20]   = q*16 + 12;
				
				triang[q*24 + 21]   = q*16 + 13;
				triang[q*24 + 22]   = q*16 + 15;
				triang[q*24 + 23]   = q*16 + 14;
			}
			
			// After the loop q equals stepcount. The back face stands at z = depth, from
			// -elevation up to the flight's full height.
			p[q*16 + 16] = matrix.MultiplyPoint(new Vector3( -x,  -elevation, stepdepth * q));
			p[q*16 + 17] = matrix.MultiplyPoint(new Vector3( x,   -elevation, stepdepth * q));		
			p[q*16 + 18] = matrix.MultiplyPoint(new Vector3( -x,   stepheight * (q - 1) + stepheight, stepdepth * q));
			p[q*16 + 19] = matrix.MultiplyPoint(new Vector3(  x,   stepheight * (q - 1) + stepheight, stepdepth * q));
			
			uv[q*16 + 16] = (Vector2)new Vector3 (0, 0);
			uv[q*16 + 17] = (Vector2)new Vector3 (stepwidth, 0);
			uv[q*16 + 18] = (Vector2)new Vector3 (0, height + elevation);
			uv[q*16 + 19] = (Vector2)new Vector3 (stepwidth, height + elevation);
				
			triang[q*24 + 24]   = q*16 + 17;
			triang[q*24 + 25]   = q*16 + 18;
			triang[q*24 + 26]   = q*16 + 16;
			
			triang[q*24 + 27]   = q*16 + 17;
			triang[q*24 + 28]   = q*16 + 19;
			triang[q*24 + 29]   = q*16 + 18;

			//Bottom part
			p[q*16 + 20] = matrix.MultiplyPoint(new Vector3( -x,   -elevation, 0));
			// The bottom face covers the whole footprint at y = -elevation, with z from 0 to
			// depth.
			p[q*16 + 21] = matrix.MultiplyPoint(new Vector3( x,    -elevation, 0));		
			p[q*16 + 22] = matrix.MultiplyPoint(new Vector3( -x,   -elevation, stepdepth * q));
			p[q*16 + 23] = matrix.MultiplyPoint(new Vector3(  x,   -elevation, stepdepth * q));
			
			uv[q*16 + 20] = (Vector2)new Vector3 (0, 0);
			uv[q*16 + 21] = (Vector2)new Vector3 (stepwidth, 0);
			uv[q*16 + 22] = (Vector2)new Vector3 (0, depth);
			uv[q*16 + 23] = (Vector2)new Vector3 (stepwidth, depth);
			
			triang[q*24 + 30]   = q*16 + 21;
			triang[q*24 + 31]   = q*16 + 22;
			triang[q*24 + 32]   = q*16 + 20;
			
			triang[q*24 + 33]   = q*16 + 21;
			triang[q*24 + 34]   = q*16 + 23;
			triang[q*24 + 35]   = q*16 + 22;
			
			
			mesh.vertices  = p;
			mesh.uv        = uv;
			mesh.triangles = triang;
			
			// Normals come from the triangles; every face has its own vertices, so each stays
			// flat.
			mesh.RecalculateNormals();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh);
			mesh.Optimize ();
			
			return mesh;
		}
	
		/// <summary>
		/// Multi flight stair well - for stairs that need landing platforms
		/// </summary>
		public static Mesh MultiWayStair(float stepwidth, float stepheight, float stepdepth, int stepcount)
		{
			// Builds two flights joined head to tail. The first climbs along +z from the origin.
			// The second is turned 180 degrees about y, set one stepwidth to the side, and starts
			// one step below the first flight's top, climbing back toward z = 0. Its sides and
			// first riser reach down by that elevation, so both flights stand on y = 0.
			List<CombineInstance> meshes = new List<CombineInstance>(2);
			
			Matrix4x4 matrix;
			float	depth	= stepdepth * stepcount;
			float 	height 	= stepheight * stepcount;
			
			matrix = Matrix4x4.TRS(new Vector3(0, 0, 0),  Quaternion.identity, Vector3.one);
			var flight1 = Stair(stepwidth, stepheight, stepdepth, stepcount, matrix);
			meshes.Add(new CombineInstance{ mesh = flight1 });
			
			// Example: stepheight 0.2 and stepcount 10 give height 2, so the second flight starts
			// at y = 1.8. Passing the same elevation to Stair extends its lower edges to -1.8
			// locally, and the translation brings them back to 0.
			float elevation = height - stepheight;
			matrix = Matrix4x4.TRS(new Vector3(-stepwidth, elevation, depth),  Quaternion.Euler(0, 180, 0), Vector3.one);
			var flight2 = Stair(stepwidth, stepheight, stepdepth, stepcount, matrix, elevation);
			
			meshes.Add(new CombineInstance{ mesh = flight2 });
			
			Mesh finalMesh = new Mesh ();
			// true merges both flights into one submesh. false ignores each CombineInstance's
			// transform, which is left unset because Stair already applied the matrices.
			finalMesh.CombineMeshes (meshes.ToArray(), true, false);
			
			return finalMesh;
		}
		
		/// <summary>
		/// Multi flight stair well, sorted in a quad building block. 
		/// </summary>
		public static Mesh MultiWayAngeledStair(float stepwidth, float stepheight, float stepdepth, int stepcount, int floorcount = 1)
		{
			// Stacks floorcount pairs of AngeledStair flights laid out like MultiWayStair's. Pair
			// i is raised by i × (2 × height - 2 × stepheight), since floor always equals i.
			List<CombineInstance> meshes = new List<CombineInstance>(2*floorcount);
			
			Matrix4x4 matrix;
			int floor=0;
			float	depth	= stepdepth * stepcount;
			float 	height 	= stepheight * stepcount;
			
			for(int i=0; i<floorcount; i++)
			{
				float elevation = floor * height*2;
				// Example: stepheight 0.2 and stepcount 10 give height 2. Pair 0 starts at 0 with
				// its second flight at 1.8; pair 1 starts at 3.6 with its second flight at 5.4.
				matrix = Matrix4x4.TRS(new Vector3(0, elevation - i*stepheight*2, 0),  Quaternion.identity, Vector3.one);
				var flight1 = AngeledStair(stepwidth, stepheight, stepdepth, stepcount, matrix);
				meshes.Add(new CombineInstance{ mesh = flight1 });
				
				elevation = floor * height*2 -stepheight;
				matrix = Matrix4x4.TRS(new Vector3(-stepwidth, elevation+height-i*stepheight*2, depth),  Quaternion.Euler(0, 180, 0), Vector3.one);
				var flight2 = AngeledStair(stepwidth, stepheight, stepdepth, stepcount, matrix);
				
				meshes.Add(new CombineInstance{ mesh = flight2 });
				
				floor++;
			}
			
			Mesh finalMesh = new Mesh ();
			// Merged into one submesh with the instance transforms ignored, as the matrices are
			// already in each flight's vertices.
			finalMesh.CombineMeshes (meshes.ToArray(), true, false);
			
			return finalMesh;
		}
		
		/// <summary>
		/// Multi flight quad shaped stair
		/// </summary>
		public static Mesh AngeledStair(float stepwidth, float stepheight, float stepdepth, int stepcount, Matrix4x4 matrix)
		{
			// Like Stair, but from the second step on, each side panel's lower edge runs one step
			// below the treads, so the underside is a sloped band rather than a solid block. The
			// bottom face covers only the first step's footprint. With more than one step, an
			// extra quad closes the sloped underside.
			var mesh         = new Mesh();
			
			int triangles    = (12) * (stepcount + 1);
			int vertices     = (24) * (stepcount + 1);
			
			var p            = new Vector3[vertices];
			var uv           = new Vector2[vertices];
			int[] triang     = new int[triangles * 3];
			
			float depth = (stepdepth * stepcount);
			
			float x = stepwidth/2;
			
			int q;
			for( q = 0; q < stepcount; q ++)
			{
				p[q*16 + 0] = matrix.MultiplyPoint(new Vector3(-x,    stepheight * q,stepdepth * q));
				p[q*16 + 1] = matrix.MultiplyPoint(new Vector3( x,    stepheight * q,stepdepth * q));
				p[q*16 + 2] = matrix.MultiplyPoint(new Vector3(-x,    stepheight * q + stepheight,stepdepth * q));
				p[q*16 + 3] = matrix.MultiplyPoint(new Vector3( x,    stepheight * q + stepheight,stepdepth * q));
				
				triang[q*24]       = q * 16 + 0;
				triang[q*24 + 1]   = q*16      + 2;
				triang[q*24 + 2]   = q*16      + 1;
				
				triang[q*24 + 3]   = q*16      + 2;
				triang[q*24 + 4]   = q*16      + 3;
				triang[q*24 + 5]   = q*16      + 1;
				
				uv[q*16 + 0] = new Vector2(0, 0);
				uv[q*16 + 1] = new Vector2(stepwidth, 0);
				uv[q*16 + 2] = new Vector2(0, stepheight);
				uv[q*16 + 3] = new Vector2(stepwidth, stepheight);
				
				// The lower edge of step q's side is at 0 for the first step. Otherwise it runs
				// from (q - 1) × stepheight at the step's front to q × stepheight at its back.
				p[q*16 + 4] = matrix.MultiplyPoint(new Vector3( x,  q==0 ? 0 : stepheight * (q-1) , stepdepth * q));
				p[q*16 + 5] = matrix.MultiplyPoint(new Vector3( x,  q==0 ? 0 : stepheight * (q)      , stepdepth * (q + 1)));		
				p[q*16 + 6] = matrix.MultiplyPoint(new Vector3( x,  stepheight * q + stepheight       , stepdepth * q));
				p[q*16 + 7] = matrix.MultiplyPoint(new Vector3( x,  stepheight * q + stepheight       , stepdepth * (q + 1)));
				
				triang[q*24 + 6]   = q*16 + 4;
				triang[q*24 + 7]   = q*16 + 6;
				triang[q*24 + 8]   = q*16 + 5;
				
				triang[q*24 + 9]   = q*16 + 6;
				triang[q*24 + 10]  = q*16 + 7;
				triang[q*24 + 11]  = q*16 + 5;
				
				uv[q*16 + 4] = new Vector2(stepdepth*q, q==0 ? 0 : stepheight * (q-1) );
				uv[q*16 + 5] = new Vector2(stepdepth*(q+1), stepheight * (q) );
				uv[q*16 + 6] = new Vector2(stepdepth*q, stepheight * (q+1) );
				uv[q*16 + 7] = new Vector2(stepdepth*(q+1), stepheight * (q+1));
				
				p[q*16 + 8] = matrix.MultiplyPoint(new Vector3(-x,    q==0 ? 0 : stepheight * (q-1),stepdepth * q));
				p[q*16 + 9] = matrix.MultiplyPoint(new Vector3(-x,    q==0 ? 0 : stepheight * (q)       , stepdepth * (q + 1)));		
				p[q*16 + 10] = matrix.MultiplyPoint(new Vector3(-x,   stepheight * q + stepheight, stepdepth * q));
				p[q*16 + 11] = matrix.MultiplyPoint(new Vector3(-x,   stepheight * q + stepheight, stepdepth * (q + 1)));
				
				triang[q*24 + 12]   = q*16 + 9;
				triang[q*24 + 13]   = q*16 + 10;
				triang[q*24 + 14]   = q*16 + 8;
				
				triang[q*24 + 15]   = q*16 + 9;
				triang[q*24 + 16]   = q*16 + 11;
				triang[q*24 + 17]   = q*16 + 10;
				
				uv[q*16 + 8] = new Vector2(stepdepth*q, q==0 ? 0 : stepheight * (q-1) );
				uv[q*16 + 9] = new Vector2(stepdepth*(q+1), stepheight * (q) );
				uv[q*16 + 10] = new Vector2(stepdepth*q, stepheight * (q+1) );
				uv[q*16 + 11] = new Vector2(stepdepth*(q+1), stepheight * (q+1));
				
				p[q*16 + 12] = matrix.MultiplyPoint(new Vector3(-x, stepheight * q + stepheight, stepdepth * q));
				p[q*16 + 13] = matrix.MultiplyPoint(new Vector3(-x, stepheight * q + stepheight, stepdepth * (q + 1)));		
				p[q*16 + 14] = matrix.MultiplyPoint(new Vector3(x, stepheight * q + stepheight, stepdepth * q));
				p[q*16 + 15] = matrix.MultiplyPoint(new Vector3(x, stepheight * q + stepheight, stepdepth * (q + 1)));
				
				triang[q*24 + 18]   = q*16 + 13;
				triang[q*24 + 19]   = q*16 + 14;
				triang[q*24 + 20]   = q*16 + 12;
				
				triang[q*24 + 21]   = q*16 + 13;
				triang[q*24 + 22]   = q*16 + 15;
				triang[q*24 + 23]   = q*16 + 14;
				
				uv[q*16 + 12] = (Vector2)new Vector3 (0, 0);
				uv[q*16 + 13] = (Vector2)new Vector3 (stepdepth, 0);
				uv[q*16 + 14] = (Vector2)new Vector3 (0, stepwidth);
				uv[q*16 + 15] = (Vector2)new Vector3 (stepdepth, stepwidth);
			}
			
			// The back face stands at z = depth from (stepcount - 1) × stepheight to the top; with
			// one step it spans 0 to stepheight.
			p[q*16 + 16] = matrix.MultiplyPoint(new Vector3( -x,  q>1 ? stepheight * (q-1) : 0, stepdepth * q));
			p[q*16 + 17] = matrix.MultiplyPoint(new Vector3(  x,  q>1 ? stepheight * (q-1) : 0, stepdepth * q));		
			p[q*16 + 18] = matrix.MultiplyPoint(new Vector3( -x,  q>1 ? stepheight * (q-1) + stepheight : stepheight, stepdepth * q));
			p[q*16 + 19] = matrix.MultiplyPoint(new Vector3(  x,  q>1 ? stepheight * (q-1) + stepheight : stepheight, stepdepth * q));
			
			
			triang[q*24 + 24]   = q*16 + 17;
			triang[q*24 + 25]   = q*16 + 18;
			triang[q*24 + 26]   = q*16 + 16;
			
			triang[q*24 + 27]   = q*16 + 17;
			triang[q*24 + 28]   = q*16 + 19;
			triang[q*24 + 29]   = q*16 + 18;
			
			uv[q*16 + 16] = (Vector2)new Vector3 (0, 0);
			uv[q*16 + 17] = (Vector2)new Vector3 (stepwidth, 0);
			uv[q*16 + 18] = (Vector2)new Vector3 (0, stepheight);
			uv[q*16 + 19] = (Vector2)new Vector3 (stepwidth, stepheight);
			
			
			//Bottom part
			p[q*16 + 20] = matrix.MultiplyPoint(new Vector3( -x,   0, 0));
			// The bottom quad lies only under the first step: z from 0 to stepdepth at y = 0.
			p[q*16 + 21] = matrix.MultiplyPoint(new Vector3( -x,   0, stepdepth));		
			p[q*16 + 22] = matrix.MultiplyPoint(new Vector3(  x,   0, 0));
			p[q*16 + 23] = matrix.MultiplyPoint(new Vector3(  x,   0, stepdepth));
			
			triang[q*24 + 30]   = q*16 + 20;
			triang[q*24 + 31]   = q*16 + 22;
			triang[q*24 + 32]   = q*16 + 21;
			
			triang[q*24 + 33]   = q*16 + 22;
			triang[q*24 + 34]   = q*16 + 23;
			triang[q*24 + 35]   = q*16 + 21;
			
			uv[q*16 + 20] = (Vector2)new Vector3 (0, 0);
			uv[q*16 + 21] = (Vector2)new Vector3 (stepdepth, 0);
			uv[q*16 + 22] = (Vector2)new Vector3 (0, stepwidth);
			uv[q*16 + 23] = (Vector2)new Vector3 (stepdepth, stepwidth);
			
			//newly added required side Mesh for the building to attatch to
			
			if(q>1)
			{
				// The underside quad runs from (z = stepdepth, y = 0) to (z = depth, y =
				// (stepcount - 1) × stepheight), meeting the side panels' lower edges. Its 4
				// vertices and 6 indices fit in the arrays' spare set when stepcount is at least
				// 2.
				p[q*16 + 24] = matrix.MultiplyPoint(new Vector3( -x,   0, stepdepth));
				p[q*16 + 25] = matrix.MultiplyPoint(new Vector3( -x,   stepheight*(q-1), stepdepth*q));
				p[q*16 + 26] = matrix.MultiplyPoint(new Vector3( x,    0, stepdepth));		
				p[q*16 + 27] = matrix.MultiplyPoint(new Vector3( x,    stepheight*(q-1), stepdepth*q));
				
				triang[q*24 + 36]   = q*16 + 24;
				triang[q*24 + 37]   = q*16 + 26;
				triang[q*24 + 38]   = q*16 + 25;
				
				triang[q*24 + 39]   = q*16 + 26;
				triang[q*24 + 40]   = q*16 + 27;
				triang[q*24 + 41]   = q*16 + 25;
				
				uv[q*16 + 24] = (Vector2)new Vector3 (0, 0);
				uv[q*16 + 25] = (Vector2)new Vector3 (depth-stepdepth, 0);
				uv[q*16 + 26] = (Vector2)new Vector3 (0, stepwidth);
				uv[q*16 + 27] = (Vector2)new Vector3 (depth-stepdepth, stepwidth);
			}
			
			// MarkDynamic hints that the mesh buffers will change often; it is set before the
			// arrays are assigned.
			mesh.MarkDynamic();
			mesh.vertices  = p;
			mesh.uv        = uv;
			mesh.triangles = triang;
			mesh.RecalculateNormals();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh); 
			mesh.Optimize();
			
			return mesh;
		}
		
		/// <summary>
		/// This primitive creates a stair mesh. In a single block. (rotated 90 degree after stair has ended)
		/// </summary>
		/// <param name="stepwidth">the width of one step.</param>
		/// <param name="stepheight">the height of one step.</param>
		/// <param name="stepdepth">the depth of one step</param>
		/// <param name="stepcount">the amount of steps.</param>
		public static Mesh SpiralStairs(float stepwidth, float stepheight, float stepdepth, int stepcount, float offset = 0, float offsetMargin = 0)
		{
			// Builds a spiral of stepcount separate wedge-shaped blocks, with step m turned m × 10
			// degrees about y, so the tenth step faces 90 degrees from the first. Each block has
			// six faces of four vertices, 24 vertices and 36 indices. No matrix is applied, and
			// UVs are in world units.
			var mesh         = new Mesh();
			
			int triangles    = (12) * (stepcount + 1);
			int vertices     = (24) * (stepcount + 1);
			
			var p            = new Vector3[vertices];
			var uv           = new Vector2[vertices];
			int[] triang     = new int[triangles * 3];

			// q widens the outer edge. The inner edge runs from z = 0 to stepdepth at x = offset,
			// and the outer edge from z = -q to stepdepth at x = stepwidth + offset. Example:
			// stepwidth 1, offset 1, stepdepth 0.5 and offsetMargin 0 give q = 2 × 0.5 = 1.
			float q = (stepwidth + offset) / stepwidth * stepdepth - offsetMargin;

			const float rotY = 10;
			Quaternion t;
			
			int m = 0;

			for( m = 0; m < stepcount; m ++)
			{
				t = Quaternion.AngleAxis ( m * rotY, Vector3.up);
				// The front face slants from the inner corner at z = 0 to the outer corner at z =
				// -q.
				p[m*24 + 0] = t * new Vector3(offset,             stepheight * m,              0);
				p[m*24 + 1] = t * new Vector3(stepwidth + offset, stepheight * m,              -q);
				p[m*24 + 2] = t * new Vector3(offset,             stepheight * m + stepheight, 0);
				p[m*24 + 3] = t * new Vector3(stepwidth + offset, stepheight * m + stepheight, -q);
				
				triang[m*36]       = m * 24 + 0;
				triang[m*36 + 1]   = m*24      + 2;
				triang[m*36 + 2]   = m*24      + 1;
				
				triang[m*36 + 3]   = m*24      + 2;
				triang[m*36 + 4]   = m*24      + 3;
				triang[m*36 + 5]   = m*24      + 1;
				
				uv[m*24 + 0] = new Vector2(0, 0);
				uv[m*24 + 1] = new Vector2(stepwidth, 0);
				uv[m*24 + 2] = new Vector2(0, stepheight);
				uv[m*24 + 3] = new Vector2(stepwidth, stepheight);

				// Outer side face at x = stepwidth + offset.
				p[m*24 + 4] = t * new Vector3(stepwidth + offset, stepheight * m,              -q);
				p[m*24 + 5] = t * new Vector3(stepwidth + offset, stepheight * m,              stepdepth);
				p[m*24 + 6] = t * new Vector3(stepwidth + offset, stepheight * m + stepheight, -q);
				p[m*24 + 7] = t * new Vector3(stepwidth + offset, stepheight * m + stepheight, stepdepth);
				
				triang[m*36 + 6]   = m*24 + 4;
				triang[m*36 + 7]   = m*24 + 6;
				triang[m*36 + 8]   = m*24 + 5;
				
				triang[m*36 + 9]   = m*24 + 6;
				triang[m*36 + 10]  = m*24 + 7;
				triang[m*36 + 11]  = m*24 + 5;
				
				uv[m*24 + 4] = new Vector2(-q, 0);
				uv[m*24 + 5] = new Vector2(stepdepth, 0);
				uv[m*24 + 6] = new Vector2(-q, stepheight);
				uv[m*24 + 7] = new Vector2(stepdepth, stepheight);
				
				// Inner side face at x = offset.
				p[m*24 + 8] = t * new Vector3( offset, stepheight * m,              0);
				p[m*24 + 9] = t * new Vector3( offset, stepheight * m,              stepdepth);
				p[m*24 + 10] = t * new Vector3(offset, stepheight * m + stepheight, 0);
				p[m*24 + 11] = t * new Vector3(offset, stepheight * m + stepheight, stepdepth);
				
				triang[m*36 + 12]   = m*24 + 9;
				triang[m*36 + 13]   = m*24 + 10;
				triang[m*36 + 14]   = m*24 + 8;
				
				triang[m*36 + 15]   = m*24 + 9;
				triang[m*36 + 16]   = m*24 + 11;
				triang[m*36 + 17]   = m*24 + 10;
				
				uv[m*24 + 8] = new Vector2(0, 0);
				uv[m*24 + 9] = new Vector2(stepdepth, 0);
				uv[m*24 + 10] = new Vector2(0, stepheight);
				uv[m*24 + 11] = new Vector2(stepdepth, stepheight);

				// Top face at the step's upper height.
				p[m*24 + 12] = t * new Vector3(offset,             stepheight * m + stepheight, 0);
				p[m*24 + 13] = t * new Vector3(offset,             stepheight * m + stepheight, stepdepth);
				p[m*24 + 14] = t * new Vector3(stepwidth + offset, stepheight * m + stepheight, -q);
				p[m*24 + 15] = t * new Vector3(stepwidth + offset, stepheight * m + stepheight, stepdepth);
				
				triang[m*36 + 18]   = m*24 + 13;
				triang[m*36 + 19]   = m*24 + 14;
				triang[m*36 + 20]   = m*24 + 12;
				
				triang[m*36 + 21]   = m*24 + 13;
				triang[m*36 + 22]   = m*24 + 15;
				triang[m*36 + 23]   = m*24 + 14;
				
				uv[m*24 + 12] = new Vector2(0, 0);
				uv[m*24 + 13] = new Vector2(stepdepth, 0);
				uv[m*24 + 14] = new Vector2(-q, stepwidth);
				uv[m*24 + 15] = new Vector2(stepdepth, stepwidth);

				// Bottom face at the step's lower height.
				p[m*24 + 16] = t * new Vector3(offset,             stepheight * m, 0);
				p[m*24 + 17] = t * new Vector3(offset,             stepheight * m, stepdepth);
				p[m*24 + 18] = t * new Vector3(stepwidth + offset, stepheight * m, -q);
				p[m*24 + 19] = t * new Vector3(stepwidth + offset, stepheight * m, stepdepth);
				
				triang[m*36 + 24]   = m*24 + 16;
				triang[m*36 + 25]   = m*24 + 18;
				triang[m*36 + 26]   = m*24 + 17;
				
				triang[m*36 + 27]   = m*24 + 18;
				triang[m*36 + 28]   = m*24 + 19;
				triang[m*36 + 29]   = m*24 + 17;
				
				uv[m*24 + 16] = new Vector2(0, 0);
				uv[m*24 + 17] = new Vector2(stepdepth, 0);
				uv[m*24 + 18] = new Vector2(-q, stepwidth);
				uv[m*24 + 19] = new Vector2(stepdepth, stepwidth);

				// Back face at z = stepdepth.
				p[m*24 + 20] = t * new Vector3(offset,             stepheight * m,              stepdepth);
				p[m*24 + 21] = t * new Vector3(stepwidth + offset, stepheight * m,              stepdepth);
				p[m*24 + 22] = t * new Vector3(offset,             stepheight * m + stepheight, stepdepth);
				p[m*24 + 23] = t * new Vector3(stepwidth + offset, stepheight * m + stepheight, stepdepth);
				
				triang[m*36 + 30]   = m*24 + 21;
				triang[m*36 + 31]   = m*24 + 22;
				triang[m*36 + 32]   = m*24 + 20;
				
				triang[m*36 + 33]   = m*24 + 21;
				triang[m*36 + 34]   = m*24 + 23;
				triang[m*36 + 35]   = m*24 + 22;
				
				uv[m*24 + 20] = new Vector2(0, 0);
				uv[m*24 + 21] = new Vector2(stepwidth, 0);
				uv[m*24 + 22] = new Vector2(0, stepheight);
				uv[m*24 + 23] = new Vector2(stepwidth, stepheight);
				
			}
			
			mesh.MarkDynamic();
			mesh.vertices  = p;
			mesh.uv        = uv;
			mesh.triangles = triang;
			mesh.RecalculateNormals();
			SOLRABEXPrimitiveHelper.CalculateTangents (mesh); 
			mesh.Optimize();
			
			return mesh;
		}
		
		/// <summary>
		/// This primitive creates a door mesh. with mesh every single part of the door will be part of one mesh with only one submesh.
		/// </summary>
		/// <param name="width">total width including door swing.</param>
		/// <param name="height">heigth of the door mesh.</param>
		/// <param name="depth">depth of the wall in which the door swins.</param>
		/// <param name="type">which kind of door to produce. single, double, sliding</param>
		/// <param name="target">the target gameobject which contains the mesh renderer where the mesh shall be applied</param>
		/// <param name="borderWidth">distance from wall edge to door rails.</param>
		/// <param name="doorWidth">thickness of the door itself. to see in teh wall.</param>
		public static void Door(float width,float height, float depth, DoorType type, GameObject target, float borderWidth = 0.2f, float doorWidth = 0.2f)
		{
			// Builds a door frame on target and the door leaves as child objects. The frame (two
			// posts and a lintel from Box) is merged and set on target's MeshFilter. Each DoorType
			// removes the children of the other types, then creates or reuses its own named
			// children. Each child's origin goes at an edge of the opening, and a Box leaf is
			// offset from it to extend across. Children without a material take target's shared
			// material.
			var meshes = new List<CombineInstance>(5);
			
			// Box centres its geometry on its origin, so each piece is moved to where its centre
			// belongs. The posts are height - borderWidth tall, spanning y from 0 to height -
			// borderWidth, and the lintel fills the remaining borderWidth at the top.
			var matrix = Matrix4x4.TRS(new Vector3(-width/2 + borderWidth/2, height/2 - borderWidth/2, 0), Quaternion.identity, Vector3.one);
			// Box clamps the 0 segment counts to 1, giving 24 vertices per piece.
			var m1 = Box(borderWidth, height - borderWidth, depth, 0, 0, 0, matrix);
			meshes.Add(new CombineInstance() { mesh = m1});
			
			matrix = Matrix4x4.TRS(new Vector3(width/2 - borderWidth/2, height/2 - borderWidth/2, 0), Quaternion.identity, Vector3.one);
			var m2 = Box(borderWidth, height - borderWidth, depth, 0, 0, 0, matrix);
			meshes.Add(new CombineInstance() { mesh = m2});
			
			matrix = Matrix4x4.TRS(new Vector3(0, height-borderWidth/2, 0), Quaternion.identity, Vector3.one);
			var m3 = Box(width, borderWidth, depth, 0, 0, 0, matrix);
			meshes.Add(new CombineInstance() { mesh = m3});
			
			Mesh mWall = new Mesh();
			// Merged into one submesh with the instance transforms ignored; the positions are
			// already in the vertices.
			mWall.CombineMeshes (meshes.ToArray(), true, false);
			
			// The frame mesh goes on target itself, adding a MeshFilter when it has none.
			var filter = target.GetComponent<MeshFilter>();
			if (filter == null)
				filter = target.AddComponent<MeshFilter>();
			
			filter.sharedMesh = mWall;
			
			switch(type)
			{
			case DoorType.Single:
				
				// Children of the other door types are removed so that switching type leaves no
				// old leaves; the helper at the end skips names that are not found.
				DestroyImmediate(target.transform.FindChild("Double1"));
				DestroyImmediate(target.transform.FindChild("Double2"));
				DestroyImmediate(target.transform.FindChild("Sliding1"));
				DestroyImmediate(target.transform.FindChild("Sliding2"));
				
				
				Transform door = target.transform.FindChild("Single");
				
				if (door == null)
				{
					var single = new GameObject("Single", typeof(MeshFilter), typeof(MeshRenderer));
					door = single.transform;
					door.parent = target.transform;
				}
				// The child's origin sits at the left inner edge, x = -(width - 2 × borderWidth) /
				// 2. The leaf is offset by half its width, so it spans from that edge across the
				// opening and turns about it when the child is rotated. Example: width 1 and
				// borderWidth 0.2 put the origin at -0.3 and the 0.6-wide leaf at 0 to 0.6
				// locally.
				door.transform.localPosition = new Vector3(-(width - borderWidth * 2) / 2 , 0, 0);
				door.transform.localRotation = Quaternion.identity;
				
				matrix = Matrix4x4.TRS(new Vector3((width-borderWidth*2)/2, (height-borderWidth)/2, 0), Quaternion.identity, Vector3.one);
				Mesh mSingle = Box(width - borderWidth * 2, height - borderWidth, doorWidth, 0, 0, 0, matrix);
				
				filter = door.GetComponent<MeshFilter>();
				if (filter == null)
				{
					filter = door.gameObject.AddComponent<MeshFilter>();
				}
				
				var mr =  door.GetComponent<MeshRenderer>();
				if (mr == null)
				{
					mr =  door.gameObject.AddComponent<MeshRenderer>();
				}
				// The target's material is copied only when the child has none, so a material
				// already set on the child survives a rebuild.
				if (mr.sharedMaterial == null)
				{
					mr.sharedMaterial = target.renderer.sharedMaterial;
				}
				
				filter.sharedMesh = mSingle;
				break;
			case DoorType.Double:
				
				DestroyImmediate(target.transform.FindChild("Single"));
				DestroyImmediate(target.transform.FindChild("Sliding1"));
				DestroyImmediate(target.transform.FindChild("Sliding2"));
				
				Transform d1 = target.transform.FindChild("Double1");
				
				if (d1 == null)
				{
					var double1 = new GameObject("Double1", typeof(MeshFilter), typeof(MeshRenderer));
					d1          = double1.transform;
					d1.parent   = target.transform;
				}
				d1.transform.localPosition = new Vector3(-(width - borderWidth * 2) / 2 , 0, 0);
				d1.transform.localRotation = Quaternion.identity;
				
				// Each leaf is half the opening, width/2 - borderWidth, centred a quarter of the
				// opening from its child's origin. The two children sit at opposite inner edges,
				// so the leaves meet in the middle.
				matrix = Matrix4x4.TRS(new Vector3((width-borderWidth*2)/4, (height-borderWidth)/2, 0), Quaternion.identity, Vector3.one);
				Mesh mDouble1 = Box(width/2-borderWidth, height - borderWidth, doorWidth, 0, 0, 0, matrix);
				
				filter = d1.GetComponent<MeshFilter>();
				if (filter == null)
				{
					filter = d1.gameObject.AddComponent<MeshFilter>();
				}
				
				var mrDouble1 =  d1.GetComponent<MeshRenderer>();
				if (mrDouble1 == null)
				{
					mrDouble1 =  d1.gameObject.AddComponent<MeshRenderer>();
				}
				if (mrDouble1.sharedMaterial == null)
				{
					mrDouble1.sharedMaterial = target.renderer.sharedMaterial;
				}
				
				filter.sharedMesh = mDouble1;	
				Transform d2 = target.transform.FindChild("Double2");
				if (d2 == null)
				{
					var double2 = new GameObject("Double2", typeof(MeshFilter), typeof(MeshRenderer));
					d2          = double2.transform;
					d2.parent   = target.transform;
				}
				d2.transform.localPosition = new Vector3((width - borderWidth * 2) / 2 , 0, 0);
				d2.transform.localRotation = Quaternion.identity;
				
				matrix = Matrix4x4.TRS(new Vector3(-(width-borderWidth*2)/4, (height-borderWidth)/2, 0), Quaternion.identity, Vector3.one);
				Mesh mDouble2 = Box(width/2-borderWidth, height - borderWidth, doorWidth, 0, 0, 0, matrix);
				
				filter = d2.GetComponent<MeshFilter>();
				if (filter == null)
				{
					filter = d2.gameObject.AddComponent<MeshFilter>();
				}
				
				var mrDouble2 =  d2.GetComponent<MeshRenderer>();
				if (mrDouble2 == null)
				{
					mrDouble2 =  d2.gameObject.AddComponent<MeshRenderer>();
				}
				if (mrDouble2.sharedMaterial == null)
				{
					mrDouble2.sharedMaterial = target.renderer.sharedMaterial;
				}
				
				filter.sharedMesh = mDouble2;	

				break;
			case DoorType.Sliding:
				
				DestroyImmediate(target.transform.FindChild("Single"));
				DestroyImmediate(target.transform.FindChild("Double1"));
				DestroyImmediate(target.transform.FindChild("Double2"));

				Transform s1 = target.transform.FindChild("Sliding1");
				
				if (s1 == null)
				{
					var sliding1 = new GameObject("Sliding1", typeof(MeshFilter), typeof(MeshRenderer));
					s1          = sliding1.transform;
					s1.parent   = target.transform;
				}
				// Sliding leaves use the Double layout but sit doorWidth/2 in front of and behind
				// the centre plane, so they lie in separate planes.
				s1.transform.localPosition = new Vector3(-(width - borderWidth * 2) / 2 , 0, -doorWidth/2);
				s1.transform.localRotation = Quaternion.identity;
				
				matrix = Matrix4x4.TRS(new Vector3((width-borderWidth*2)/4, (height-borderWidth)/2, 0), Quaternion.identity, Vector3.one);
				Mesh mSling1 = Box(width/2-borderWidth, height - borderWidth, doorWidth, 0, 0, 0, matrix);
				
				filter = s1.GetComponent<MeshFilter>();
				if (filter == null)
				{
					filter = s1.gameObject.AddComponent<MeshFilter>();
				}
				
				var mrSling1 =  s1.GetComponent<MeshRenderer>();
				if (mrSling1 == null)
				{
					mrSling1 =  s1.gameObject.AddComponent<MeshRenderer>();
				}
				if (mrSling1.sharedMaterial == null)
				{
					mrSling1.sharedMaterial = target.renderer.sharedMaterial;
				}
				
				filter.sharedMesh = mSling1;	
				
				Transform s2 = target.transform.FindChild("Sliding2");
				if (s2 == null)
				{
					var sliding2 = new GameObject("Sliding2", typeof(MeshFilter), typeof(MeshRenderer));
					s2          = sliding2.transform;
					s2.parent   = target.transform;
				}
				s2.transform.localPosition = new Vector3((width - borderWidth * 2) / 2 , 0, doorWidth / 2);
				s2.transform.localRotation = Quaternion.identity;
				
				matrix = Matrix4x4.TRS(new Vector3(-(width-borderWidth*2)/4, (height-borderWidth)/2, 0), Quaternion.identity, Vector3.one);
				Mesh mSling2 = Box(width/2-borderWidth, height - borderWidth, doorWidth, 0, 0, 0, matrix);
				
				filter = s2.GetComponent<MeshFilter>();
				if (filter == null)
				{
					filter = s2.gameObject.AddComponent<MeshFilter>();
				}
				
				var mrSling2 =  s2.GetComponent<MeshRenderer>();
				if (mrSling2 == null)
				{
					mrSling2 =  s2.gameObject.AddComponent<MeshRenderer>();
				}
				if (mrSling2.sharedMaterial == null)
				{
					mrSling2.sharedMaterial = target.renderer.sharedMaterial;
				}
				
				filter.sharedMesh = mSling2;
				
				break;
			}
		}
		
		/// <summary>
		/// This primitive creates a border mesh.
		/// </summary>
		/// <param name="width">width of the mesh.</param>
		/// <param name="height">height of the mesh.</param>
		/// <param name="depth">depth of the mesh.</param>
		/// <param name="borderWidth">thickness of the border.</param>
		public static Mesh Border(float width, float height, float depth , float borderWidth = 0.2f)
		{
			// Builds a rectangular border as one mesh from four Box pieces: two posts height - 2 ×
			// borderWidth tall and full-width bars at the top and bottom. Example: height 2 and
			// borderWidth 0.2 give posts at y 0.1 to 1.7, a top bar at 1.7 to 1.9 and a bottom bar
			// at -0.1 to 0.1. The border therefore runs from -borderWidth/2 to height -
			// borderWidth/2.
			var meshes = new List<CombineInstance>(5);
			
			var matrix = Matrix4x4.TRS(new Vector3(-width/2 + borderWidth/2, height/2 - borderWidth/2, 0), Quaternion.identity, Vector3.one);
			var m1 = Box(borderWidth, height - borderWidth * 2, depth, 0, 0, 0, matrix);
			meshes.Add(new CombineInstance() { mesh = m1});
			
			matrix = Matrix4x4.TRS(new Vector3(width/2 - borderWidth/2, height/2 - borderWidth/2, 0), Quaternion.identity, Vector3.one);
			var m2 = Box(borderWidth, height - borderWidth * 2, depth, 0, 0, 0, matrix);
			meshes.Add(new CombineInstance() { mesh = m2});
			
			matrix = Matrix4x4.TRS(new Vector3(0, height - borderWidth, 0), Quaternion.identity, Vector3.one);
			var m3 = Box(width, borderWidth, depth, 0, 0, 0, matrix);
			meshes.Add(new CombineInstance() { mesh = m3});
			
			matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, Vector3.one);
			var m4 = Box(width, borderWidth, depth, 0, 0, 0, matrix);
			meshes.Add(new CombineInstance() { mesh = m4});
			
			Mesh mWall = new Mesh();
			// Merged into one submesh with the instance transforms ignored, as Box already applied
			// each matrix.
			mWall.CombineMeshes (meshes.ToArray(), true, false);
			
			return mWall;
		}

		/// <summary>
		/// This primitive creates a window mesh. with mesh every single part of the window will be part of one mesh and two submesh. where the seond submesh is the glas
		/// Try to have to materials on it, one for glass and one for the window frame.
		/// </summary>
		/// <param name="width">total width including door swing. can be multiple windows. but not negative offset</param>
		/// <param name="height">heigth of the window/border mesh.</param>
		/// <param name="depth">depth of the wall in which the door swins.</param>
		/// <param name="type">how many part sof hte window openings you want to have</param>
		/// <param name="target">which gameObject this mesh shall be applied on</param>
		/// <param name="borderWidth">size of the wall how far the window is away from the edge of the wall</param>
		/// <param name="windowDepth">how far is the window from the wall edge</param>
		/// <param name="windowWidth">offset of the window border panel, as well as the offset of the glass</param>
		/// <param name="glassWidth">thickness of the glass panel (if you want to add a transparent glass shader on it). </param>
		public static void Window(float width,float height, float depth, WindowType type, GameObject target, float borderWidth = 0.2f, float windowDepth = 0.2f, float windowWidth = 0.2f, float glassWidth = 0.1f)
		{
			// Sets an outer Border on target, then builds each sash in a child object as a mesh
			// with two submeshes. The first is a frame Border of thickness windowWidth and depth
			// windowDepth; the second is a glass Box of thickness glassWidth. The child's renderer
			// gets two materials so both submeshes draw. Single uses one child, while Double and
			// Sliding both use children named Double1 and Double2.
			var mWall = Border(width,  height,  depth,  borderWidth);
			
			var filter = target.GetComponent<MeshFilter>();
			if (filter == null)
				filter = target.AddComponent<MeshFilter>();
			
			filter.sharedMesh = mWall;
			Matrix4x4 matrix;
			
			var meshes = new List<CombineInstance>(5);
			
			switch(type)
			{
			case WindowType.Single:
				
				DestroyImmediate(target.transform.FindChild("Double1"));
				DestroyImmediate(target.transform.FindChild("Double2"));
				DestroyImmediate(target.transform.FindChild("Sliding1"));
				DestroyImmediate(target.transform.FindChild("Sliding2"));
				
				
				Transform door = target.transform.FindChild("Single");
				
				if (door == null)
				{
					var single = new GameObject("Single", typeof(MeshFilter), typeof(MeshRenderer));
					door = single.transform;
					door.parent = target.transform;
				}
				
				// The frame's offset goes into its CombineInstance transform. A y of windowWidth/2
				// + borderWidth/2 lifts its bottom bar, which Border centres on y = 0, so it rests
				// on the outer border's bottom bar at borderWidth/2.
				matrix = Matrix4x4.TRS(new Vector3(width/2 - borderWidth, windowWidth/2+borderWidth/2, 0), Quaternion.identity, Vector3.one);
				mWall = Border(width - borderWidth * 2, height - borderWidth * 2, windowDepth, windowWidth);
				
				meshes.Add(new CombineInstance() { mesh = mWall, transform = matrix });
				
				// The child's origin is at x = -(width/2 - borderWidth), and the frame and glass
				// are offset by width/2 - borderWidth, so the sash ends up centred on target.
				door.transform.localPosition = new Vector3(-(width / 2 - borderWidth), 0, 0);
				door.transform.localRotation = Quaternion.identity;
				
				matrix = Matrix4x4.TRS(new Vector3(width/2 - borderWidth, height / 2 - borderWidth / 2, 0), Quaternion.identity, Vector3.one);
				
				// The glass fills the opening inside both borders: width and height are reduced by
				// twice borderWidth and twice windowWidth. It is centred at height/2 -
				// borderWidth/2, the middle of the outer border's span.
				Mesh mSingle = Box(width-borderWidth*2-windowWidth*2, height - borderWidth*2-windowWidth*2, glassWidth, 0, 0, 0, matrix);
				
				// Box has already applied the glass's matrix, so this instance gets the identity.
				// With useMatrices true below, an unset transform would be the default Matrix4x4,
				// which is all zeros.
				meshes.Add(new CombineInstance() { mesh = mSingle, transform = Matrix4x4.identity});
				Mesh m = new Mesh();
				// false keeps frame and glass as separate submeshes, frame first and glass second;
				// true applies each instance's transform.
				m.CombineMeshes(meshes.ToArray(), false, true);

				filter = door.GetComponent<MeshFilter>();
				if (filter == null)
				{
					filter = door.gameObject.AddComponent<MeshFilter>();
				}
				
				var mr =  door.GetComponent<MeshRenderer>();
				if (mr == null)
				{
					mr =  door.gameObject.AddComponent<MeshRenderer>();
				}
				if (mr.sharedMaterial == null)
				{
					mr.sharedMaterial = target.renderer.sharedMaterial;
				}
				
				// With one material only the first submesh is drawn. The material is therefore
				// doubled to cover the glass submesh, and both use it until another is assigned.
				if (mr.sharedMaterials.Length == 1)
				{
					var gg = new List<Material>();
					gg.Add(mr.sharedMaterial);
					gg.Add(mr.sharedMaterial);
					mr.sharedMaterials = gg.ToArray();
				}

				filter.sharedMesh = m;
				break;
			case WindowType.Double:
				DestroyImmediate(target.transform.FindChild("Single"));
				DestroyImmediate(target.transform.FindChild("Sliding1"));
				DestroyImmediate(target.transform.FindChild("Sliding2"));
				
				Transform d1 = target.transform.FindChild("Double1");
				
				if (d1 == null)
				{
					var double1 = new GameObject("Double1", typeof(MeshFilter), typeof(MeshRenderer));
					d1          = double1.transform;
					d1.parent   = target.transform;
				}
				// Each half-sash is half the opening wide, centred a quarter of the opening from
				// its child's origin, with the two children at opposite inner edges, as in Door's
				// Double layout.
				matrix = Matrix4x4.TRS(new Vector3(width/4 - borderWidth/2, windowWidth/2+borderWidth/2, 0), Quaternion.identity, Vector3.one);
				mWall = Border((width - borderWidth * 2) / 2 , height - borderWidth * 2, windowDepth, windowWidth);

				meshes.Add(new CombineInstance() { mesh = mWall, transform = matrix });

				d1.transform.localPosition = new Vector3(-(width - borderWidth * 2) / 2 , 0, 0);
				d1.transform.localRotation = Quaternion.identity;
				
				matrix = Matrix4x4.TRS(new Vector3(width/4 - borderWidth/2, height / 2 - borderWidth / 2, 0), Quaternion.identity, Vector3.one);
				Mesh mDouble1 = Box((width-borderWidth*2-windowWidth*2)/2, height - borderWidth*2-windowWidth*2, glassWidth, 0, 0, 0, matrix);
				
				meshes.Add(new CombineInstance() { mesh = mDouble1, transform = Matrix4x4.identity});
				
				m = new Mesh();
				m.CombineMeshes(meshes.ToArray(), false, true);

				filter = d1.GetComponent<MeshFilter>();
				if (filter == null)
				{
					filter = d1.gameObject.AddComponent<MeshFilter>();
				}
				
				var mrDouble1 =  d1.GetComponent<MeshRenderer>();
				if (mrDouble1 == null)
				{
					mrDouble1 =  d1.gameObject.AddComponent<MeshRenderer>();
				}
				if (mrDouble1.sharedMaterial == null)
				{
					mrDouble1.sharedMaterial = target.renderer.sharedMaterial;
				}
				
				if (mrDouble1.sharedMaterials.Length == 1)
				{
					var gg = new List<Material>();
					gg.Add(mrDouble1.sharedMaterial);
					gg.Add(mrDouble1.sharedMaterial);
					mrDouble1.sharedMaterials = gg.ToArray();
				}
				
				filter.sharedMesh = m;	
				
				Transform d2 = target.transform.FindChild("Double2");
				if (d2 == null)
				{
					var double2 = new GameObject("Double2", typeof(MeshFilter), typeof(MeshRenderer));
					d2          = double2.transform;
					d2.parent   = target.transform;
				}
				// Cleared so the second sash does not include the first sash's pieces.
				meshes.Clear();
				
				matrix = Matrix4x4.TRS(new Vector3(-(width/4 - borderWidth/2), windowWidth/2+borderWidth/2, 0), Quaternion.identity, Vector3.one);
				mWall = Border((width - borderWidth * 2) / 2 , height - borderWidth * 2, windowDepth, windowWidth);

				meshes.Add(new CombineInstance() { mesh = mWall, transform = matrix });

				d2.transform.localPosition = new Vector3((width - borderWidth * 2) / 2 , 0, 0);
				d2.transform.localRotation = Quaternion.identity;
				
				matrix = Matrix4x4.TRS(new Vector3(-(width/4 - borderWidth/2), height / 2 - borderWidth / 2, 0), Quaternion.identity, Vector3.one);
				Mesh mDouble2 = Box((width-borderWidth*2-windowWidth*2)/2, height - borderWidth*2-windowWidth*2, glassWidth, 0, 0, 0, matrix);
				
				meshes.Add(new CombineInstance() { mesh = mDouble2, transform = Matrix4x4.identity});
				
				m = new Mesh();
				m.CombineMeshes(meshes.ToArray(), false, true);

				filter = d2.GetComponent<MeshFilter>();
				if (filter == null)
				{
					filter = d2.gameObject.AddComponent<MeshFilter>();
				}
				
				var mrDouble2 =  d2.GetComponent<MeshRenderer>();
				if (mrDouble2 == null)
				{
					mrDouble2 =  d2.gameObject.AddComponent<MeshRenderer>();
				}
				if (mrDouble2.sharedMaterial == null)
				{
					mrDouble2.sharedMaterial = target.renderer.sharedMaterial;
				}
				
				if (mrDouble2.sharedMaterials.Length == 1)
				{
					var gg = new List<Material>();
					gg.Add(mrDouble2.sharedMaterial);
					gg.Add(mrDouble2.sharedMaterial);
					mrDouble2.sharedMaterials = gg.ToArray();
				}
				
				filter.sharedMesh = m;	
				
				break;
			case WindowType.Sliding:
				// Sliding removes the Single, Sliding1 and Sliding2 children and builds into
				// Double1 and Double2, the same children as Double.
				DestroyImmediate(target.transform.FindChild("Single"));
				DestroyImmediate(target.transform.FindChild("Sliding1"));
				DestroyImmediate(target.transform.FindChild("Sliding2"));
				
				d1 = target.transform.FindChild("Double1");
				
				if (d1 == null)
				{
					var double1 = new GameObject("Double1", typeof(MeshFilter), typeof(MeshRenderer));
					d1          = double1.transform;
					d1.parent   = target.transform;
				}
				// The z offset of windowDepth/2 puts this sash in front of the centre plane; the
				// second sash uses -windowDepth/2.
				matrix = Matrix4x4.TRS(new Vector3(width/4 - borderWidth/2, windowWidth/2+borderWidth/2, windowDepth/2), Quaternion.identity, Vector3.one);
				mWall = Border((width - borderWidth * 2) / 2 , height - borderWidth * 2, windowDepth, windowWidth);
				
				meshes.Add(new CombineInstance() { mesh = mWall, transform = matrix });
				
				d1.transform.localPosition = new Vector3(-(width - borderWidth * 2) / 2 , 0, 0);
				d1.transform.localRotation = Quaternion.identity;
				
				matrix = Matrix4x4.TRS(new Vector3(width/4 - borderWidth/2, height / 2 - borderWidth / 2, windowDepth/2), Quaternion.identity, Vector3.one);
				mDouble1 = Box((width-borderWidth*2-windowWidth*2)/2, height - borderWidth*2-windowWidth*2, glassWidth, 0, 0, 0, matrix);
				
				meshes.Add(new CombineInstance() { mesh = mDouble1, transform = Matrix4x4.identity});
				
				m = new Mesh();
				m.CombineMeshes(meshes.ToArray(), false, true);
				
				filter = d1.GetComponent<MeshFilter>();
				if (filter == null)
				{
					filter = d1.gameObject.AddComponent<MeshFilter>();
				}
				
				mrDouble1 =  d1.GetComponent<MeshRenderer>();
				if (mrDouble1 == null)
				{
					mrDouble1 =  d1.gameObject.AddComponent<MeshRenderer>();
				}
				if (mrDouble1.sharedMaterial == null)
				{
					mrDouble1.sharedMaterial = target.renderer.sharedMaterial;
				}
				
				if (mrDouble1.sharedMaterials.Length == 1)
				{
					var gg = new List<Material>();
					gg.Add(mrDouble1.sharedMaterial);
					gg.Add(mrDouble1.sharedMaterial);
					mrDouble1.sharedMaterials = gg.ToArray();
				}
				
				filter.sharedMesh = m;	
				
				d2 = target.transform.FindChild("Double2");
				if (d2 == null)
				{
					var double2 = new GameObject("Double2", typeof(MeshFilter), typeof(MeshRenderer));
					d2          = double2.transform;
					d2.parent   = target.transform;
				}
				meshes.Clear();
				
				matrix = Matrix4x4.TRS(new Vector3(-(width/4 - borderWidth/2), windowWidth/2+borderWidth/2, -windowDepth/2), Quaternion.identity, Vector3.one);
				mWall = Border((width - borderWidth * 2) / 2 , height - borderWidth * 2, windowDepth, windowWidth);
				
				meshes.Add(new CombineInstance() { mesh = mWall, transform = matrix });
				
				d2.transform.localPosition = new Vector3((width - borderWidth * 2) / 2 , 0, 0);
				d2.transform.localRotation = Quaternion.identity;
				
				matrix = Matrix4x4.TRS(new Vector3(-(width/4 - borderWidth/2), height / 2 - borderWidth / 2, -windowDepth/2), Quaternion.identity, Vector3.one);
				mDouble2 = Box((width-borderWidth*2-windowWidth*2)/2, height - borderWidth*2-windowWidth*2, glassWidth, 0, 0, 0, matrix);
				
				meshes.Add(new CombineInstance() { mesh = mDouble2, transform = Matrix4x4.identity});
				
				m = new Mesh();
				m.CombineMeshes(meshes.ToArray(), false, true);
				
				filter = d2.GetComponent<MeshFilter>();
				if (filter == null)
				{
					filter = d2.gameObject.AddComponent<MeshFilter>();
				}
				
				mrDouble2 =  d2.GetComponent<MeshRenderer>();
				if (mrDouble2 == null)
				{
					mrDouble2 =  d2.gameObject.AddComponent<MeshRenderer>();
				}
				if (mrDouble2.sharedMaterial == null)
				{
					mrDouble2.sharedMaterial = target.renderer.sharedMaterial;
				}
				
				if (mrDouble2.sharedMaterials.Length == 1)
				{
					var gg = new List<Material>();
					gg.Add(mrDouble2.sharedMaterial);
					gg.Add(mrDouble2.sharedMaterial);
					mrDouble2.sharedMaterials = gg.ToArray();
				}
				
				filter.sharedMesh = m;	
				
				break;
			}

		}
		/// <summary>
		/// FindChild gives null when no child has the name, and this then does nothing; otherwise
		/// the child's whole GameObject is destroyed at once.
		/// </summary>
		private static void DestroyImmediate(Transform tr)
		{
			if (tr != null)
				UnityEngine.Object.DestroyImmediate(tr.gameObject);
		}
		/// <summary>
		/// Holds the three vertex indices of one triangle, set through the constructor.
		/// </summary>
		private struct TriangleIndices
		{
			public int v1;
			public int v2;
			public int v3;
			
			public TriangleIndices(int v1, int v2, int v3)
			{
				this.v1 = v1;
				this.v2 = v2;
				this.v3 = v3;
			}
		}
	}
}
