using UnityEngine;

namespace uPhysics.Collision.Convex
{
	/// <summary>
	/// A convex shape known by its support points, as GJK and MPR query it.
	/// </summary>
	public interface ISupportMappable
	{
		/// <summary>
		/// A world point inside the shape.
		/// </summary>
		Vector3 center { get; }

		/// <summary>
		/// The world point of the shape farthest along direction.
		/// </summary>
		Vector3 SupportMapping(Vector3 direction);

		/// <summary>
		/// The same, with the shape grown by its margin.
		/// </summary>
		Vector3 SupportMappingWithMargin(Vector3 direction);
	}
}
