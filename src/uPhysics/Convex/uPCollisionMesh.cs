using UnityEngine;
using System;
using System.Collections.Generic;

namespace uPhysics.Convex
{
	/// <summary>
	/// Collision mesh data: vertices local to the collider.
	/// </summary>
	[Serializable]
	public class uPCollisionMesh
	{
		[SerializeField]
		private Vector3[] _vertices;

		private uPCollisionMesh(Vector3[] vertices)
		{
			_vertices = vertices;
		}

		public Vector3[] vertices
		{
			get { return _vertices; }
		}

		/// <summary>
		/// The mesh's vertices (Mesh.vertices is already a copy).
		/// </summary>
		public static uPCollisionMesh Create(Mesh mesh)
		{
			return new uPCollisionMesh(mesh.vertices);
		}

		/// <summary>
		/// A new mesh holding only the corners of these vertices' convex hull (incremental hull
		/// over outward-wound triangles). Flat or smaller point sets have no volume and keep all
		/// their points.
		/// </summary>
		public uPCollisionMesh ComputeConvexHull()
		{
			Vector3[] p = _vertices;
			float size = 0f;
			foreach (Vector3 v in p)
			{
				size = Mathf.Max(size, Mathf.Max(Mathf.Abs(v.x), Mathf.Max(Mathf.Abs(v.y), Mathf.Abs(v.z))));
			}
			float eps = 1e-5f * Mathf.Max(size, 1e-3f);

			int[] start = StartTetrahedron(p, eps);
			if (start == null)
			{
				return new uPCollisionMesh((Vector3[])p.Clone());
			}

			List<int[]> faces = new List<int[]>();
			for (int i = 0; i < 4; i++)
			{
				int a = start[i], b = start[(i + 1) % 4], c = start[(i + 2) % 4], d = start[(i + 3) % 4];
				// Wound so that the fourth vertex is behind the face.
				faces.Add(Distance(p, new int[] { a, b, c }, p[d]) > 0f ? new int[] { a, c, b } : new int[] { a, b, c });
			}

			for (int i = 0; i < p.Length; i++)
			{
				List<int[]> visible = new List<int[]>();
				foreach (int[] f in faces)
				{
					if (Distance(p, f, p[i]) > eps)
					{
						visible.Add(f);
					}
				}
				if (visible.Count == 0)
				{
					continue;
				}
				// The horizon is every edge of a visible face whose reverse is not on a visible face.
				HashSet<long> edges = new HashSet<long>();
				foreach (int[] f in visible)
				{
					for (int e = 0; e < 3; e++)
					{
						edges.Add(Edge(f[e], f[(e + 1) % 3]));
					}
				}
				foreach (int[] f in visible)
				{
					faces.Remove(f);
				}
				foreach (int[] f in visible)
				{
					for (int e = 0; e < 3; e++)
					{
						if (!edges.Contains(Edge(f[(e + 1) % 3], f[e])))
						{
							faces.Add(new int[] { f[e], f[(e + 1) % 3], i });
						}
					}
				}
			}

			// Keep only the corners the faces use.
			bool[] used = new bool[p.Length];
			List<Vector3> corners = new List<Vector3>();
			foreach (int[] f in faces)
			{
				foreach (int k in f)
				{
					if (!used[k])
					{
						used[k] = true;
						corners.Add(p[k]);
					}
				}
			}
			return new uPCollisionMesh(corners.ToArray());
		}

		static long Edge(int a, int b)
		{
			return ((long)a << 32) | (uint)b;
		}

		/// <summary>
		/// Signed distance of q above the plane of face f (positive on the outer side).
		/// </summary>
		static float Distance(Vector3[] p, int[] f, Vector3 q)
		{
			Vector3 n = Vector3.Cross(p[f[1]] - p[f[0]], p[f[2]] - p[f[0]]);
			float m = n.magnitude;
			return m > 0f ? Vector3.Dot(n, q - p[f[0]]) / m : 0f;
		}

		/// <summary>
		/// Four points spanning a volume: the first point, the farthest from it, the farthest from
		/// their line and the farthest from their plane. Null when the points are flat.
		/// </summary>
		static int[] StartTetrahedron(Vector3[] p, float eps)
		{
			if (p.Length < 4)
			{
				return null;
			}
			int i1 = 0, i2 = 0, i3 = 0;
			float best = 0f;
			for (int i = 0; i < p.Length; i++)
			{
				float d = (p[i] - p[0]).magnitude;
				if (d > best) { best = d; i1 = i; }
			}
			if (best <= eps)
			{
				return null;
			}
			Vector3 line = (p[i1] - p[0]) / best;
			best = 0f;
			for (int i = 0; i < p.Length; i++)
			{
				float d = Vector3.Cross(p[i] - p[0], line).magnitude;
				if (d > best) { best = d; i2 = i; }
			}
			if (best <= eps)
			{
				return null;
			}
			int[] face = new int[] { 0, i1, i2 };
			best = 0f;
			for (int i = 0; i < p.Length; i++)
			{
				float d = Mathf.Abs(Distance(p, face, p[i]));
				if (d > best) { best = d; i3 = i; }
			}
			if (best <= eps)
			{
				return null;
			}
			return new int[] { 0, i1, i2, i3 };
		}
	}
}
