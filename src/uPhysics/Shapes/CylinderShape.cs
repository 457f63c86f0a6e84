using UnityEngine;

namespace uPhysics.Shapes
{
	/// <summary>
	/// A solid cylinder of full height along local axis 0, 1 or 2 (X, Y, Z).
	/// </summary>
	public class CylinderShape : CollisionShape
	{
		protected float _localHeight;
		protected float _localRadius;
		protected int _axis;

		public CylinderShape(float height, float radius, int axis, Vector3 center, float margin) : base(center, margin)
		{
			_localHeight = height;
			_localRadius = radius;
			_axis = axis;
		}

		public float localHeight
		{
			get { return _localHeight; }
			set { _localHeight = value; }
		}

		public float localRadius
		{
			get { return _localRadius; }
			set { _localRadius = value; }
		}

		public int axis
		{
			get { return _axis; }
			set { _axis = value; }
		}

		/// <summary>
		/// centre + sign(d.a) h/2 a + r d'/|d'|, where d' is d without its part along the axis a.
		/// </summary>
		public override Vector3 SupportMapping(Vector3 direction)
		{
			Vector3 a = rotation * LocalAxis(_axis);
			float along = Vector3.Dot(direction, a);
			Vector3 radial = Unit(direction - a * along);
			return center + a * (along < 0f ? -0.5f * _localHeight : 0.5f * _localHeight) + radial * _localRadius;
		}
	}
}
