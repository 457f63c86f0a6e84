using UnityEngine;

namespace uPhysics.Math
{
	public static class uPMath
	{
		/// <summary>
		/// The point of the segment nearest to p: start + clamp(((p - start).d) / (d.d), 0, 1) d.
		/// A zero-length segment gives its start.
		/// </summary>
		public static Vector3 ClosestPoint_PointSegment(Vector3 p, uPSegment segment)
		{
			Vector3 d = segment.delta;
			float dd = Vector3.Dot(d, d);
			if (dd <= 0f)
			{
				return segment.start;
			}
			float t = Mathf.Clamp(Vector3.Dot(p - segment.start, d) / dd, 0f, 1f);
			return segment.start + d * t;
		}
	}
}
