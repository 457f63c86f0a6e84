using UnityEngine;

namespace uPhysics
{
	/// <summary>
	/// Base of every shape: a centre local to its collider and a margin. The collider's
	/// uPTransform places it in the world; a shape with no collider stays at its local centre.
	/// </summary>
	public abstract class CollisionShape : Collision.Convex.ISupportMappable
	{
		protected Vector3 _localCenter;
		protected float _margin;
		private uPCollider _collider;

		protected CollisionShape(Vector3 center, float margin)
		{
			_localCenter = center;
			_margin = margin;
		}

		public virtual uPCollider collider
		{
			get { return _collider; }
			internal set { _collider = value; }
		}

		public Vector3 localCenter
		{
			get { return _localCenter; }
		}

		/// <summary>
		/// World centre: the transform's position plus the local centre (unrotated, as
		/// ContactConstraint measures it).
		/// </summary>
		public Vector3 center
		{
			get { return _collider != null ? _collider._transformation.position + _localCenter : _localCenter; }
		}

		internal Quaternion rotation
		{
			get { return _collider != null ? _collider._transformation.rotation : Quaternion.identity; }
		}

		/// <summary>
		/// The world point of the shape (without margin) farthest along direction. Any positive
		/// scale of direction gives the same point; a zero direction gives some point of the shape.
		/// </summary>
		public abstract Vector3 SupportMapping(Vector3 direction);

		public Vector3 SupportMappingWithMargin(Vector3 direction)
		{
			return SupportMapping(direction) + Unit(direction) * _margin;
		}

		/// <summary>
		/// direction / |direction|, or zero for a zero vector.
		/// </summary>
		protected static Vector3 Unit(Vector3 direction)
		{
			float m = direction.magnitude;
			return m > 1e-20f ? direction / m : Vector3.zero;
		}

		/// <summary>
		/// Local X, Y or Z for axis 0, 1 or 2.
		/// </summary>
		protected static Vector3 LocalAxis(int axis)
		{
			return axis == 0 ? Vector3.right : (axis == 1 ? Vector3.up : Vector3.forward);
		}
	}
}
