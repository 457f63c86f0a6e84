using UnityEngine;
using uPhysics.Shapes;
using uPhysics.Collision.Convex;

namespace uPhysics.Math
{
	/// <summary>
	/// Boolean overlap tests for TriggerDispatcher. Each receives its shapes in the order it was
	/// registered with; margins are not counted.
	/// </summary>
	public static class uPTriggerMath
	{
		public static bool Sphere_Sphere(CollisionShape a, CollisionShape b)
		{
			SphereShape sa = (SphereShape)a;
			SphereShape sb = (SphereShape)b;
			float r = sa.radius + sb.radius;
			return (sa.center - sb.center).sqrMagnitude <= r * r;
		}

		public static bool Sphere_Box(CollisionShape sphere, CollisionShape box)
		{
			SphereShape s = (SphereShape)sphere;
			return SqrDistance((BoxShape)box, s.center) <= s.radius * s.radius;
		}

		public static bool Sphere_Capsule(CollisionShape sphere, CollisionShape capsule)
		{
			SphereShape s = (SphereShape)sphere;
			CapsuleShape c = (CapsuleShape)capsule;
			float r = s.radius + c.radius;
			return (s.center - uPMath.ClosestPoint_PointSegment(s.center, c.endcaps)).sqrMagnitude <= r * r;
		}

		/// <summary>
		/// Separating axes of two oriented boxes: the 3 + 3 face normals and the 9 edge cross products.
		/// </summary>
		public static bool Box_Box(CollisionShape a, CollisionShape b)
		{
			BoxShape ba = (BoxShape)a;
			BoxShape bb = (BoxShape)b;
			Vector3[] axesA = Axes(ba.rotation);
			Vector3[] axesB = Axes(bb.rotation);
			Vector3 ha = ba.localSize * 0.5f;
			Vector3 hb = bb.localSize * 0.5f;
			Vector3 t = bb.center - ba.center;
			for (int i = 0; i < 15; i++)
			{
				Vector3 l = i < 3 ? axesA[i] : (i < 6 ? axesB[i - 3] : Vector3.Cross(axesA[(i - 6) / 3], axesB[(i - 6) % 3]));
				// Parallel edges give no axis; the face axes already cover them.
				if (l.sqrMagnitude < 1e-10f)
				{
					continue;
				}
				if (Mathf.Abs(Vector3.Dot(t, l)) > Radius(ha, axesA, l) + Radius(hb, axesB, l))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Any part of one decomposition overlaps any part of the other.
		/// </summary>
		public static bool Decomposition_Decomposition(CollisionShape a, CollisionShape b)
		{
			foreach (ConvexHullShape part in ((ComposedConvexShape)a).parts)
			{
				if (Convex_Decomposition(b, part))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Any part of the composed shape (the first argument) overlaps the other shape.
		/// </summary>
		public static bool Convex_Decomposition(CollisionShape composed, CollisionShape other)
		{
			foreach (ConvexHullShape part in ((ComposedConvexShape)composed).parts)
			{
				if (Convex_Convex(part, other))
				{
					return true;
				}
			}
			return false;
		}

		public static bool Convex_Convex(CollisionShape a, CollisionShape b)
		{
			return GJK.Overlap(a, b);
		}

		public static bool OriginInSphere(CollisionShape shape, Vector3 point)
		{
			SphereShape s = (SphereShape)shape;
			return (point - s.center).sqrMagnitude <= s.radius * s.radius;
		}

		public static bool OriginInCapsule(CollisionShape shape, Vector3 point)
		{
			CapsuleShape c = (CapsuleShape)shape;
			return (point - uPMath.ClosestPoint_PointSegment(point, c.endcaps)).sqrMagnitude <= c.radius * c.radius;
		}

		public static bool OriginInBox(CollisionShape shape, Vector3 point)
		{
			return SqrDistance((BoxShape)shape, point) <= 0f;
		}

		public static bool OriginInDecomposition(CollisionShape shape, Vector3 point)
		{
			foreach (ConvexHullShape part in ((ComposedConvexShape)shape).parts)
			{
				if (OriginInConvex(part, point))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// GJK against the point, taken as a sphere of radius 0.
		/// </summary>
		public static bool OriginInConvex(CollisionShape shape, Vector3 point)
		{
			return GJK.Overlap(shape, new SphereShape(0f, point, 0f));
		}

		/// <summary>
		/// Squared distance from the point to the box, 0 inside it: the point in box axes against
		/// its nearest point of the box.
		/// </summary>
		static float SqrDistance(BoxShape b, Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(b.rotation) * (point - b.center);
			Vector3 h = b.localSize * 0.5f;
			Vector3 q = new Vector3(Mathf.Clamp(p.x, -h.x, h.x), Mathf.Clamp(p.y, -h.y, h.y), Mathf.Clamp(p.z, -h.z, h.z));
			return (p - q).sqrMagnitude;
		}

		static Vector3[] Axes(Quaternion rotation)
		{
			return new Vector3[] { rotation * Vector3.right, rotation * Vector3.up, rotation * Vector3.forward };
		}

		/// <summary>
		/// Half the box's extent along l.
		/// </summary>
		static float Radius(Vector3 half, Vector3[] axes, Vector3 l)
		{
			return half.x * Mathf.Abs(Vector3.Dot(axes[0], l)) + half.y * Mathf.Abs(Vector3.Dot(axes[1], l)) + half.z * Mathf.Abs(Vector3.Dot(axes[2], l));
		}
	}
}
