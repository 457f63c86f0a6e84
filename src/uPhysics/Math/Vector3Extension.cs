using UnityEngine;

namespace uPhysics.Math
{
	/// <summary>
	/// Vector helpers the convex solvers call in extension form.
	/// </summary>
	public static class Vector3Extension
	{
		/// <summary>
		/// (a x b) x a: the part of b perpendicular to a, scaled by a.a.
		/// </summary>
		public static Vector3 TripleProduct(this Vector3 a, Vector3 b)
		{
			return Vector3.Cross(Vector3.Cross(a, b), a);
		}

		public static float Dot(this Vector3 a, Vector3 b)
		{
			return Vector3.Dot(a, b);
		}

		public static Vector3 Cross(this Vector3 a, Vector3 b)
		{
			return Vector3.Cross(a, b);
		}

		/// <summary>
		/// a . (b x c), the determinant of the three vectors.
		/// </summary>
		public static float ScalarTriple(this Vector3 a, Vector3 b, Vector3 c)
		{
			return Dot(a, Vector3.Cross(b, c));
		}

		/// <summary>
		/// Component-wise product.
		/// </summary>
		public static Vector3 Scaled(this Vector3 a, Vector3 b)
		{
			return Vector3.Scale(a, b);
		}

		/// <summary>
		/// Exchanges both operands: MPR swaps its portal vertices with it.
		/// </summary>
		public static void SwapWith(ref this Vector3 a, ref Vector3 b)
		{
			Vector3 t = a;
			a = b;
			b = t;
		}

		/// <summary>
		/// True when the length is at most 1e-5.
		/// </summary>
		public static bool IsNearZero(this Vector3 v)
		{
			return v.sqrMagnitude <= 1e-10f;
		}

		public static bool IsNormalized(this Vector3 v)
		{
			return Mathf.Abs(v.sqrMagnitude - 1f) <= 1e-5f;
		}
	}
}
