using UnityEngine;

namespace uPhysics.Shapes
{
	/// <summary>
	/// One convex part of a decomposition: its vertices as offsets from the shape's centre, in
	/// the collider's axes. Every part of a ComposedConvexShape shares that shape's centre, so the
	/// parts turn about one point and stay together. The centre need not lie inside the part: a
	/// part only reaches the boolean GJK test, which takes it as a first search direction.
	/// </summary>
	public class ConvexHullShape : CollisionShape
	{
		protected Vector3[] _vertices;

		public ConvexHullShape(Vector3[] vertices, Vector3 center, float margin) : base(center, margin)
		{
			_vertices = vertices;
		}

		/// <summary>
		/// The vertex farthest along the direction.
		/// </summary>
		public override Vector3 SupportMapping(Vector3 direction)
		{
			Quaternion r = rotation;
			Vector3 d = Quaternion.Inverse(r) * direction;
			Vector3 best = Vector3.zero;
			float bestDot = float.MinValue;
			foreach (Vector3 v in _vertices)
			{
				float dot = Vector3.Dot(v, d);
				if (dot > bestDot)
				{
					bestDot = dot;
					best = v;
				}
			}
			return center + r * best;
		}
	}
}
