using UnityEngine;

namespace uPhysics.Shapes
{
	/// <summary>
	/// An oriented box; size is the full edge lengths in the collider's axes.
	/// </summary>
	public class BoxShape : CollisionShape
	{
		protected Vector3 _localSize;

		public BoxShape(Vector3 size, Vector3 center, float margin) : base(center, margin)
		{
			_localSize = size;
		}

		public Vector3 localSize
		{
			get { return _localSize; }
			set { _localSize = value; }
		}

		/// <summary>
		/// The corner whose signs follow the direction expressed in box axes.
		/// </summary>
		public override Vector3 SupportMapping(Vector3 direction)
		{
			Quaternion r = rotation;
			Vector3 d = Quaternion.Inverse(r) * direction;
			Vector3 h = _localSize * 0.5f;
			return center + r * new Vector3(d.x < 0f ? -h.x : h.x, d.y < 0f ? -h.y : h.y, d.z < 0f ? -h.z : h.z);
		}
	}
}
