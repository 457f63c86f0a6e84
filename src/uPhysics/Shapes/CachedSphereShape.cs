using UnityEngine;

namespace uPhysics.Shapes
{
	/// <summary>
	/// The sphere of colliders marked cached; the dispatchers key on this type.
	/// </summary>
	public class CachedSphereShape : SphereShape
	{
		public CachedSphereShape(float radius, Vector3 center, float margin) : base(radius, center, margin)
		{
		}
	}
}
