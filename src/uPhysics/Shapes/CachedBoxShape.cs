using UnityEngine;

namespace uPhysics.Shapes
{
	/// <summary>
	/// The box of colliders marked cached; the dispatchers key on this type.
	/// </summary>
	public class CachedBoxShape : BoxShape
	{
		public CachedBoxShape(Vector3 size, Vector3 center, float margin) : base(size, center, margin)
		{
		}
	}
}
