using UnityEngine;
using uPhysics.Convex;

namespace uPhysics.Shapes
{
	/// <summary>
	/// A k-DOP around a hull. DOP6, the only type, bounds the hull by its min and max along the
	/// collider's three axes: the hull's axis-aligned box, so the shape is that box, centred on it.
	/// </summary>
	public class kDOPShape : BoxShape
	{
		public kDOPShape(uPCollisionMesh hull, kDOPType type, Vector3 center, float margin) : base(Vector3.zero, center, margin)
		{
			Vector3[] points = hull.vertices;
			if (points.Length == 0)
			{
				return;
			}
			Vector3 min = points[0], max = points[0];
			foreach (Vector3 p in points)
			{
				min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
				max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
			}
			_localSize = max - min;
			_localCenter += (min + max) * 0.5f;
		}
	}
}
