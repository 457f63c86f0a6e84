using UnityEngine;
using System.Collections.Generic;
using uPhysics.Convex;

namespace uPhysics.Shapes
{
	/// <summary>
	/// A k-DOP around a hull: the hull's min and max projections on k/2 fixed local axes. DOP6
	/// is the local axis-aligned box of the hull. Its centre is the hull vertices' mean.
	/// </summary>
	public class kDOPShape : CollisionShape
	{
		/// <summary>
		/// The polytope's corners, from its centre.
		/// </summary>
		protected Vector3[] _corners;

		public kDOPShape(uPCollisionMesh hull, kDOPType type, Vector3 center, float margin) : base(center, margin)
		{
			Vector3[] points = (Vector3[])hull.vertices.Clone();
			Vector3 mean = ConvexHullShape.Mean(points);
			_localCenter += mean;
			for (int i = 0; i < points.Length; i++)
			{
				points[i] -= mean;
			}
			Vector3[] axes = Axes(type);
			// Each axis gives two planes n.x <= d: (axis, max) and (-axis, -min).
			Vector3[] normals = new Vector3[axes.Length * 2];
			float[] offsets = new float[axes.Length * 2];
			for (int i = 0; i < axes.Length; i++)
			{
				float min = float.MaxValue, max = float.MinValue;
				foreach (Vector3 p in points)
				{
					float d = Vector3.Dot(p, axes[i]);
					min = Mathf.Min(min, d);
					max = Mathf.Max(max, d);
				}
				normals[2 * i] = axes[i];
				offsets[2 * i] = max;
				normals[2 * i + 1] = -axes[i];
				offsets[2 * i + 1] = -min;
			}
			_corners = points.Length > 0 ? Corners(normals, offsets) : new Vector3[0];
		}

		public override Vector3 SupportMapping(Vector3 direction)
		{
			if (_corners.Length == 0)
			{
				return center;
			}
			return center + rotation * ConvexHullShape.Farthest(_corners, Quaternion.Inverse(rotation) * direction);
		}

		static Vector3[] Axes(kDOPType type)
		{
			List<Vector3> axes = new List<Vector3>();
			axes.Add(Vector3.right);
			axes.Add(Vector3.up);
			axes.Add(Vector3.forward);
			if (type == kDOPType.DOP14 || type == kDOPType.DOP26)
			{
				axes.Add(new Vector3(1, 1, 1).normalized);
				axes.Add(new Vector3(1, -1, 1).normalized);
				axes.Add(new Vector3(1, 1, -1).normalized);
				axes.Add(new Vector3(1, -1, -1).normalized);
			}
			if (type == kDOPType.DOP18 || type == kDOPType.DOP26)
			{
				axes.Add(new Vector3(1, 1, 0).normalized);
				axes.Add(new Vector3(1, -1, 0).normalized);
				axes.Add(new Vector3(1, 0, 1).normalized);
				axes.Add(new Vector3(1, 0, -1).normalized);
				axes.Add(new Vector3(0, 1, 1).normalized);
				axes.Add(new Vector3(0, 1, -1).normalized);
			}
			return axes.ToArray();
		}

		/// <summary>
		/// Every point where three planes meet and which lies inside all the planes.
		/// </summary>
		static Vector3[] Corners(Vector3[] normals, float[] offsets)
		{
			float size = 0f;
			foreach (float d in offsets)
			{
				size = Mathf.Max(size, Mathf.Abs(d));
			}
			float tolerance = 1e-4f * Mathf.Max(size, 1e-3f);
			List<Vector3> corners = new List<Vector3>();
			int n = normals.Length;
			for (int i = 0; i < n; i++)
			{
				for (int j = i + 1; j < n; j++)
				{
					for (int k = j + 1; k < n; k++)
					{
						Vector3 jk = Vector3.Cross(normals[j], normals[k]);
						float det = Vector3.Dot(normals[i], jk);
						if (Mathf.Abs(det) < 1e-6f)
						{
							continue;
						}
						Vector3 p = (jk * offsets[i] + Vector3.Cross(normals[k], normals[i]) * offsets[j] + Vector3.Cross(normals[i], normals[j]) * offsets[k]) / det;
						if (Inside(p, normals, offsets, tolerance))
						{
							corners.Add(p);
						}
					}
				}
			}
			return corners.ToArray();
		}

		static bool Inside(Vector3 p, Vector3[] normals, float[] offsets, float tolerance)
		{
			for (int i = 0; i < normals.Length; i++)
			{
				if (Vector3.Dot(normals[i], p) > offsets[i] + tolerance)
				{
					return false;
				}
			}
			return true;
		}
	}
}
