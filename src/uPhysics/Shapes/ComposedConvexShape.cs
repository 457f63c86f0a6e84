using UnityEngine;
using uPhysics.Convex;

namespace uPhysics.Shapes
{
	/// <summary>
	/// The union of convex parts, one per hull (a convex decomposition). Its centre is the mean of
	/// the parts' centres, inside the hull of the union.
	/// </summary>
	public class ComposedConvexShape : CollisionShape
	{
		protected ConvexHullShape[] _parts;

		public ComposedConvexShape(uPCollisionMesh[] hulls, Vector3 center, float margin) : base(center, margin)
		{
			_parts = new ConvexHullShape[hulls.Length];
			Vector3 sum = Vector3.zero;
			for (int i = 0; i < hulls.Length; i++)
			{
				_parts[i] = new ConvexHullShape(hulls[i], center, margin);
				sum += _parts[i].localCenter;
			}
			if (hulls.Length > 0)
			{
				_localCenter = sum / hulls.Length;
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
