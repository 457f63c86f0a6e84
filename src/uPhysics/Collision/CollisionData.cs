using UnityEngine;

namespace uPhysics.Collision
{
	/// <summary>
	/// What the penetration sampler finds: the direction of least overlap.
	/// </summary>
	public struct CollisionData
	{
		public Vector3 contactNormal;
	}
}
