using UnityEngine;
using uPhysics.Convex;

namespace uPhysics.Shapes
{
	/// <summary>
	/// The convex hull of one collision mesh, whose vertices are local to the collider. Its centre
	/// is the vertices' mean, so GJK and MPR start from a point inside it.
	/// </summary>
	public class ConvexHullShape : CollisionShape
	{
		protected Vector3[] _vertices;

		public ConvexHullShape(uPCollisionMesh hull, Vector3 center, float margin) : base(center, margin)
		{
			_vertices = (Vector3[])hull.vertices.Clone();
			Vector3 mean = Mean(_vertices);
			_localCenter += mean;
			for (int i = 0; i < _vertices.Length; i++)
			{
				_vertices[i] -= mean;
			}
		}

		/// <summary>
		/// The vertex farthest along the direction.
		/// </summary>
		public override Vector3 SupportMapping(Vector3 direction)
		{
			return center + rotation * Farthest(_vertices, Quaternion.Inverse(rotation) * direction);
		}

		internal static Vector3 Mean(Vector3[] points)
		{
			Vector3 sum = Vector3.zero;
			foreach (Vector3 p in points)
			{
				sum += p;
			}
			return points.Length > 0 ? sum / points.Length : Vector3.zero;
		}

		internal static Vector3 Farthest(Vector3[] points, Vector3 direction)
		{
			Vector3 best = Vector3.zero;
			float bestDot = float.MinValue;
			for (int i = 0; i < points.Length; i++)
			{
				float d = Vector3.Dot(points[i], direction);
				if (d > bestDot)
				{
					bestDot = d;
					best = points[i];
				}
			}
			return best;
		}
	}
}
