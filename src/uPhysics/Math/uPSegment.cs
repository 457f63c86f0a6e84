using UnityEngine;

namespace uPhysics.Math
{
	/// <summary>
	/// A line segment from start to end.
	/// </summary>
	public struct uPSegment
	{
		public Vector3 start;
		public Vector3 end;

		/// <summary>
		/// With isDelta the second vector is a displacement from start (a moving point's path),
		/// otherwise it is the end point.
		/// </summary>
		public uPSegment(Vector3 start, bool isDelta, Vector3 second)
		{
			this.start = start;
			this.end = isDelta ? start + second : second;
		}

		public Vector3 delta
		{
			get { return end - start; }
		}
	}
}
