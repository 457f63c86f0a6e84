using UnityEngine;
using System.Collections.Generic;

namespace uPhysics.Math
{
	/// <summary>
	/// Closest point of a tetrahedron to the origin, as barycentric weights.
	/// </summary>
	public static class ClosestPointSolver
	{
		/// <summary>
		/// The face left when vertex i is dropped, in the vertex order GJK.Distance blends it.
		/// </summary>
		static readonly int[][] _faces = new int[][]
		{
			new int[] { 1, 3, 2 },
			new int[] { 0, 2, 3 },
			new int[] { 0, 3, 1 },
			new int[] { 0, 1, 2 }
		};

		/// <summary>
		/// simplex holds the tetrahedron's four vertices. droppedIndex is the vertex off the
		/// nearest face and a, b, c weight that face's vertices in _faces order; zero is returned
		/// when the origin is inside.
		/// </summary>
		public static Vector3 Solve(List<Vector3> simplex, out int droppedIndex, out float a, out float b, out float c)
		{
			droppedIndex = 3;
			a = 1f;
			b = c = 0f;
			Vector3 best = Vector3.zero;
			float bestSq = float.MaxValue;
			for (int i = 0; i < 4; i++)
			{
				int[] f = _faces[i];
				Vector3 p0 = simplex[f[0]], p1 = simplex[f[1]], p2 = simplex[f[2]];
				Vector3 normal = Vector3.Cross(p1 - p0, p2 - p0);
				// The origin is behind this face when it lies on the dropped vertex's side; a flat
				// tetrahedron (zero product) checks every face.
				if (Vector3.Dot(-p0, normal) * Vector3.Dot(simplex[i] - p0, normal) > 0f)
				{
					continue;
				}
				float u, v, w;
				Vector3 q = Triangle(p0, p1, p2, out u, out v, out w);
				if (q.sqrMagnitude < bestSq)
				{
					bestSq = q.sqrMagnitude;
					best = q;
					droppedIndex = i;
					a = u;
					b = v;
					c = w;
				}
			}
			// When no face has the origin outside it, the origin is inside and best stays zero.
			return best;
		}

		/// <summary>
		/// Closest point of segment p0 p1 to the origin, = u p0 + v p1.
		/// </summary>
		static Vector3 Segment(Vector3 p0, Vector3 p1, out float u, out float v)
		{
			Vector3 d = p1 - p0;
			float dd = Vector3.Dot(d, d);
			v = dd > 0f ? Mathf.Clamp(-Vector3.Dot(p0, d) / dd, 0f, 1f) : 0f;
			u = 1f - v;
			return p0 + d * v;
		}

		/// <summary>
		/// Closest point of triangle p0 p1 p2 to the origin (Ericson's Voronoi regions), = u p0 +
		/// v p1 + w p2. Degenerate triangles fall back to the nearest edge.
		/// </summary>
		static Vector3 Triangle(Vector3 p0, Vector3 p1, Vector3 p2, out float u, out float v, out float w)
		{
			Vector3 ab = p1 - p0, ac = p2 - p0;
			if (Vector3.Cross(ab, ac).sqrMagnitude <= 1e-12f * Mathf.Max(ab.sqrMagnitude * ac.sqrMagnitude, 1e-30f))
			{
				return DegenerateTriangle(p0, p1, p2, out u, out v, out w);
			}
			float d1 = -Vector3.Dot(ab, p0), d2 = -Vector3.Dot(ac, p0);
			if (d1 <= 0f && d2 <= 0f)
			{
				u = 1f; v = w = 0f;
				return p0;
			}
			float d3 = -Vector3.Dot(ab, p1), d4 = -Vector3.Dot(ac, p1);
			if (d3 >= 0f && d4 <= d3)
			{
				v = 1f; u = w = 0f;
				return p1;
			}
			float vc = d1 * d4 - d3 * d2;
			if (vc <= 0f && d1 >= 0f && d3 <= 0f)
			{
				v = d1 / (d1 - d3); u = 1f - v; w = 0f;
				return p0 + ab * v;
			}
			float d5 = -Vector3.Dot(ab, p2), d6 = -Vector3.Dot(ac, p2);
			if (d6 >= 0f && d5 <= d6)
			{
				w = 1f; u = v = 0f;
				return p2;
			}
			float vb = d5 * d2 - d1 * d6;
			if (vb <= 0f && d2 >= 0f && d6 <= 0f)
			{
				w = d2 / (d2 - d6); u = 1f - w; v = 0f;
				return p0 + ac * w;
			}
			float va = d3 * d6 - d5 * d4;
			if (va <= 0f && d4 - d3 >= 0f && d5 - d6 >= 0f)
			{
				w = (d4 - d3) / ((d4 - d3) + (d5 - d6)); v = 1f - w; u = 0f;
				return p1 + (p2 - p1) * w;
			}
			float denom = 1f / (va + vb + vc);
			v = vb * denom;
			w = vc * denom;
			u = 1f - v - w;
			return p0 + ab * v + ac * w;
		}

		static Vector3 DegenerateTriangle(Vector3 p0, Vector3 p1, Vector3 p2, out float u, out float v, out float w)
		{
			float s, t;
			Vector3 best = Segment(p0, p1, out s, out t);
			u = s; v = t; w = 0f;
			Vector3 q = Segment(p1, p2, out s, out t);
			if (q.sqrMagnitude < best.sqrMagnitude)
			{
				best = q; u = 0f; v = s; w = t;
			}
			q = Segment(p0, p2, out s, out t);
			if (q.sqrMagnitude < best.sqrMagnitude)
			{
				best = q; u = s; v = 0f; w = t;
			}
			return best;
		}
	}
}
