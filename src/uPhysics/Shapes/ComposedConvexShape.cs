using UnityEngine;
using uPhysics.Convex;

namespace uPhysics.Shapes
{
	/// <summary>
	/// The union of convex parts, one per hull (a convex decomposition). Its centre is the mean of
	/// all the hull vertices, inside the hull of the union, and the parts are placed from it.
	/// </summary>
	public class ComposedConvexShape : CollisionShape
	{
		protected ConvexHullShape[] _parts;

		public ComposedConvexShape(uPCollisionMesh[] hulls, Vector3 center, float margin) : base(center, margin)
		{
			Vector3 sum = Vector3.zero;
			int count = 0;
			foreach (uPCollisionMesh hull in hulls)
			{
				foreach (Vector3 v in hull.vertices)
				{
					sum += v;
					count++;
				}
			}
			Vector3 mean = count > 0 ? sum / count : Vector3.zero;
			_localCenter += mean;
			_parts = new ConvexHullShape[hulls.Length];
			for (int i = 0; i < hulls.Length; i++)
			{
				Vector3[] vertices = hulls[i].vertices;
				Vector3[] offsets = new Vector3[vertices.Length];
				for (int k = 0; k < vertices.Length; k++)
				{
					offsets[k] = vertices[k] - mean;
				}
				_parts[i] = new ConvexHullShape(offsets, _localCenter, margin);
			}
		}

		public ConvexHullShape[] parts
		{
			get { return _parts; }
		}

		/// <summary>
		/// The parts follow the same collider.
		/// </summary>
		public override uPCollider collider
		{
			get { return base.collider; }
			internal set
			{
				base.collider = value;
				for (int i = 0; i < _parts.Length; i++)
				{
					_parts[i].collider = value;
				}
			}
		}

		/// <summary>
		/// The farthest support over all parts: the support of the hull of the union.
		/// </summary>
		public override Vector3 SupportMapping(Vector3 direction)
		{
			Vector3 best = center;
			float bestDot = float.MinValue;
			for (int i = 0; i < _parts.Length; i++)
			{
				Vector3 p = _parts[i].SupportMapping(direction);
				float d = Vector3.Dot(p, direction);
				if (d > bestDot)
				{
					bestDot = d;
					best = p;
				}
			}
			return best;
		}
	}
}
