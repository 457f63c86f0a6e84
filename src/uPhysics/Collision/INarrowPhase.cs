using UnityEngine;

namespace uPhysics.Collision
{
	/// <summary>
	/// A dedicated test for one pair of shape types. Both return null when there is no contact.
	/// </summary>
	public interface INarrowPhase
	{
		ContactData Overlap(CollisionShape a, CollisionShape b);

		/// <summary>
		/// a moves by delta during the step.
		/// </summary>
		ContactData Sweep(CollisionShape a, CollisionShape b, Vector3 delta);
	}
}
