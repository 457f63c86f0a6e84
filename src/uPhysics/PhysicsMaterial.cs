using UnityEngine;
using System;

namespace uPhysics
{
	/// <summary>
	/// Surface data; ContactConstraint combines two of them by the stronger combine mode.
	/// </summary>
	[Serializable]
	public class PhysicsMaterial
	{
		public float friction;
		public float elasticity;
		public PhysicMaterialCombine frictionCombine;
		public PhysicMaterialCombine elasticityCombine;
	}
}
