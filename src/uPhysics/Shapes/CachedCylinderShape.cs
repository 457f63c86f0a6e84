using UnityEngine;

namespace uPhysics.Shapes
{
	/// <summary>
	/// The cylinder of colliders marked cached.
	/// </summary>
	public class CachedCylinderShape : CylinderShape
	{
		public CachedCylinderShape(float height, float radius, int axis, Vector3 center, float margin) : base(height, radius, axis, center, margin)
		{
		}
	}
}
