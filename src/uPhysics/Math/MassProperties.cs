using UnityEngine;

namespace uPhysics.Math
{
	/// <summary>
	/// One body's inverse mass and inverse inertia. The inertia is isotropic (the body's shape
	/// taken as a solid sphere), so it is the same in body and world axes. Both are 0 for a body
	/// that cannot move, so impulses leave it alone.
	/// </summary>
	public struct MassProperties
	{
		public float massInverse;
		public float inertiaInverse;

		/// <summary>
		/// The mass that a unit impulse along direction sees at the two contact offsets (each from
		/// its body's centre of mass): 1 / (1/mA + 1/mB + n.((IA^-1 (rA x n)) x rA) + n.((IB^-1 (rB x
		/// n)) x rB)), or 0 when neither body can move.
		/// </summary>
		public static float EffectiveWorldMass(ref MassProperties a, ref MassProperties b, Vector3 offsetA, Vector3 offsetB, Vector3 direction)
		{
			// With isotropic inertia n.((I^-1 (r x n)) x r) = I^-1 |r x n|^2.
			float k = a.massInverse + b.massInverse
				+ a.inertiaInverse * Vector3.Cross(offsetA, direction).sqrMagnitude
				+ b.inertiaInverse * Vector3.Cross(offsetB, direction).sqrMagnitude;
			return k > 0f ? 1f / k : 0f;
		}
	}
}
