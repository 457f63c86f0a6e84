using UnityEngine;

namespace uPhysics.Shapes
{
	/// <summary>
	/// The capsule of colliders marked cached; the dispatchers key on this type.
	/// </summary>
	public class CachedCapsuleShape : CapsuleShape
	{
		public CachedCapsuleShape(float height, float radius, int axis, Vector3 center, float margin) : base(height, radius, axis, center, margin)
		{
		}
	}
}
