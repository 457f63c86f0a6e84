using UnityEngine;
using uPhysics.Math;

namespace uPhysics.Shapes
{
	/// <summary>
	/// A capsule as Unity's CapsuleCollider: height includes both caps, axis 0, 1, 2 is local X, Y, Z.
	/// </summary>
	public class CapsuleShape : CollisionShape
	{
		protected float _localHeight;
		protected float _localRadius;
		protected int _axis;

		public CapsuleShape(float height, float radius, int axis, Vector3 center, float margin) : base(center, margin)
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

		public float radius
		{
			get { return _localRadius; }
		}

		/// <summary>
		/// World centres of the two caps, at centre -/+ axis * max(height / 2 - radius, 0).
		/// </summary>
		public uPSegment endcaps
		{
			get
			{
				Vector3 half = rotation * LocalAxis(_axis) * Mathf.Max(_localHeight * 0.5f - _localRadius, 0f);
				Vector3 c = center;
				return new uPSegment(c - half, false, c + half);
			}
		}

		public override Vector3 SupportMapping(Vector3 direction)
		{
			uPSegment caps = endcaps;
			Vector3 end = Vector3.Dot(caps.end - caps.start, direction) >= 0f ? caps.end : caps.start;
			return end + Unit(direction) * _localRadius;
		}
	}
}
