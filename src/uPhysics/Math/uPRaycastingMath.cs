using UnityEngine;

namespace uPhysics.Math
{
	public static class uPRaycastingMath
	{
		/// <summary>
		/// First point where the segment enters the capsule of the given radius around the axis
		/// segment. t is in units of the segment's delta (0 at start, 1 at end); a start already
		/// inside gives t = 0.
		/// </summary>
		public static bool IntersectSegmentCapsule(uPSegment segment, uPSegment axis, float radius, out Vector3 hitPos, out float t)
		{
			hitPos = segment.start;
			t = 0f;
			float rr = radius * radius;
			if ((segment.start - uPMath.ClosestPoint_PointSegment(segment.start, axis)).sqrMagnitude <= rr)
			{
				return true;
			}

			Vector3 n = segment.delta;
			float best = float.MaxValue;

			// The side wall: the infinite cylinder, kept where the hit projects inside the axis.
			Vector3 d = axis.delta;
			Vector3 m = segment.start - axis.start;
			float dd = Vector3.Dot(d, d);
			if (dd > 0f)
			{
				float nd = Vector3.Dot(n, d);
				float md = Vector3.Dot(m, d);
				float a = dd * Vector3.Dot(n, n) - nd * nd;
				float b = dd * Vector3.Dot(m, n) - nd * md;
				float c = dd * (Vector3.Dot(m, m) - rr) - md * md;
				float disc = b * b - a * c;
				if (a > 0f && disc >= 0f)
				{
					float tc = (-b - Mathf.Sqrt(disc)) / a;
					float s = md + tc * nd;
					if (tc >= 0f && s >= 0f && s <= dd)
					{
						best = tc;
					}
				}
			}

			// The two end spheres.
			best = Mathf.Min(best, SphereEntry(segment.start - axis.start, n, rr));
			best = Mathf.Min(best, SphereEntry(segment.start - axis.end, n, rr));

			if (best > 1f)
			{
				return false;
			}
			t = best;
			hitPos = segment.start + n * t;
			return true;
		}

		/// <summary>
		/// Smallest t >= 0 with |m + t n| = r, or float.MaxValue.
		/// </summary>
		static float SphereEntry(Vector3 m, Vector3 n, float rr)
		{
			float a = Vector3.Dot(n, n);
			float b = Vector3.Dot(m, n);
			float c = Vector3.Dot(m, m) - rr;
			float disc = b * b - a * c;
			if (a <= 0f || disc < 0f)
			{
				return float.MaxValue;
			}
			float t = (-b - Mathf.Sqrt(disc)) / a;
			return t >= 0f ? t : float.MaxValue;
		}
	}
}
