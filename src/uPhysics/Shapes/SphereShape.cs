using UnityEngine;

namespace uPhysics.Shapes
{
	public class SphereShape : CollisionShape
	{
		protected float _localRadius;

		public SphereShape(float radius, Vector3 center, float margin) : base(center, margin)
		{
			_localRadius = radius;
		}

		public float localRadius
		{
			get { return _localRadius; }
			set { _localRadius = value; }
		}

		/// <summary>
		/// World radius; uPTransform has no scale, so it is the local one.
		/// </summary>
		public float radius
		{
			get { return _localRadius; }
		}

		public override Vector3 SupportMapping(Vector3 direction)
		{
			return center + Unit(direction) * _localRadius;
		}
	}
}
