/*
 * Picks the overlap test for a pair of shapes, or the point-containment test for one shape, from
 * tables keyed by the exact runtime type. The static constructor fills both tables before first
 * use. BoundTrigger tries the pair in the given order, then swapped, and falls back to a general
 * convex test. OriginTrigger does the same for a single shape.
 */
using UnityEngine;
using uPhysics.Math;
using uPhysics.Shapes;

namespace uPhysics.Collision
{
	/// <summary>
	/// This class is used to retrieve the correct detection method between a pair of shapes.
	/// </summary>
	public static class TriggerDispatcher
	{
		/// <summary>
		/// Pair tests, keyed by two types' hash codes packed into one ulong. Only one order is
		/// stored for mixed pairs; the swapped lookup in BoundTrigger covers the other.
		/// </summary>
		private static System.Collections.Generic.Dictionary<ulong, System.Func<CollisionShape, CollisionShape, bool>> _boundTrigger;
		/// <summary>
		/// Point tests keyed by exact type, so a subclass not listed here falls to the convex
		/// fallback.
		/// </summary>
		private static System.Collections.Generic.Dictionary<System.Type, System.Func<CollisionShape, Vector3, bool>> _originTrigger;
	
		static TriggerDispatcher()
		{
			// Must be created before the RegisterBoundTrigger calls below, which write into it.
			_boundTrigger = new System.Collections.Generic.Dictionary<ulong, System.Func<CollisionShape, CollisionShape, bool>>();
			RegisterBoundTrigger(typeof(SphereShape), typeof(SphereShape), uPTriggerMath.Sphere_Sphere);
			// Cached and plain variants are separate types under exact-type lookup, so every
			// combination is listed. Sphere/sphere needs four entries.
			RegisterBoundTrigger(typeof(CachedSphereShape), typeof(SphereShape), uPTriggerMath.Sphere_Sphere);
			RegisterBoundTrigger(typeof(SphereShape), typeof(CachedSphereShape), uPTriggerMath.Sphere_Sphere);
			RegisterBoundTrigger(typeof(CachedSphereShape), typeof(CachedSphereShape), uPTriggerMath.Sphere_Sphere);
			
			// Only the sphere-first order is registered. A box/sphere pair is found through the
			// swapped key and the sphere is passed first.
			RegisterBoundTrigger(typeof(SphereShape), typeof(BoxShape), uPTriggerMath.Sphere_Box);
			RegisterBoundTrigger(typeof(CachedSphereShape), typeof(BoxShape), uPTriggerMath.Sphere_Box);
			RegisterBoundTrigger(typeof(SphereShape), typeof(CachedBoxShape), uPTriggerMath.Sphere_Box);
			RegisterBoundTrigger(typeof(CachedSphereShape), typeof(CachedBoxShape), uPTriggerMath.Sphere_Box);

			RegisterBoundTrigger(typeof(SphereShape), typeof(CapsuleShape), uPTriggerMath.Sphere_Capsule);
			RegisterBoundTrigger(typeof(CachedSphereShape), typeof(CapsuleShape), uPTriggerMath.Sphere_Capsule);
			RegisterBoundTrigger(typeof(SphereShape), typeof(CachedCapsuleShape), uPTriggerMath.Sphere_Capsule);
			RegisterBoundTrigger(typeof(CachedSphereShape), typeof(CachedCapsuleShape), uPTriggerMath.Sphere_Capsule);

			RegisterBoundTrigger(typeof(BoxShape), typeof(BoxShape), uPTriggerMath.Box_Box);
			RegisterBoundTrigger(typeof(CachedBoxShape), typeof(BoxShape), uPTriggerMath.Box_Box);
			RegisterBoundTrigger(typeof(BoxShape), typeof(CachedBoxShape), uPTriggerMath.Box_Box);
			RegisterBoundTrigger(typeof(CachedBoxShape), typeof(CachedBoxShape), uPTriggerMath.Box_Box);

			// The composed shape is always the registered first type. For a pair such as
			// sphere/composed, the swapped lookup passes the composed shape first.
			RegisterBoundTrigger(typeof(ComposedConvexShape), typeof(ComposedConvexShape), uPTriggerMath.Decomposition_Decomposition);
			RegisterBoundTrigger(typeof(ComposedConvexShape), typeof(SphereShape), uPTriggerMath.Convex_Decomposition);
			RegisterBoundTrigger(typeof(ComposedConvexShape), typeof(BoxShape), uPTriggerMath.Convex_Decomposition);
			RegisterBoundTrigger(typeof(ComposedConvexShape), typeof(CapsuleShape), uPTriggerMath.Convex_Decomposition);
			RegisterBoundTrigger(typeof(ComposedConvexShape), typeof(ConvexHullShape), uPTriggerMath.Convex_Decomposition);
			RegisterBoundTrigger(typeof(ComposedConvexShape), typeof(kDOPShape), uPTriggerMath.Convex_Decomposition);
			RegisterBoundTrigger(typeof(ComposedConvexShape), typeof(CachedSphereShape), uPTriggerMath.Convex_Decomposition);
			RegisterBoundTrigger(typeof(ComposedConvexShape), typeof(CachedBoxShape), uPTriggerMath.Convex_Decomposition);
			RegisterBoundTrigger(typeof(ComposedConvexShape), typeof(CachedCapsuleShape), uPTriggerMath.Convex_Decomposition);

			_originTrigger = new System.Collections.Generic.Dictionary<System.Type, System.Func<CollisionShape, Vector3, bool>>();
			_originTrigger.Add(typeof(SphereShape), uPTriggerMath.OriginInSphere);
			_originTrigger.Add(typeof(CachedSphereShape), uPTriggerMath.OriginInSphere);
			_originTrigger.Add(typeof(CapsuleShape), uPTriggerMath.OriginInCapsule);
			_originTrigger.Add(typeof(CachedCapsuleShape), uPTriggerMath.OriginInCapsule);
			_originTrigger.Add(typeof(BoxShape), uPTriggerMath.OriginInBox);
			_originTrigger.Add(typeof(CachedBoxShape), uPTriggerMath.OriginInBox);
			_originTrigger.Add(typeof(ComposedConvexShape), uPTriggerMath.OriginInDecomposition);
		}

		/// <summary>
		/// Registers a new test between a pair of ShapeTypes.
		/// </summary>
		private static void RegisterBoundTrigger(System.Type a, System.Type b, System.Func<CollisionShape, CollisionShape, bool> test)
		{
			// The first type's hash fills the upper 32 bits and the second's is added below it, so
			// (A,B) and (B,A) give different keys.
			ulong index = ((ulong)a.GetHashCode() << 32) + (ulong)b.GetHashCode();
			// A duplicate pair replaces the earlier test, so the last registration wins.
			if (_boundTrigger.ContainsKey(index))
				_boundTrigger[index] = test;
			else
				_boundTrigger.Add(index, test);
		}

		/// <summary>
		/// Returns whether the two shapes are in contact or not using their type.
		/// </summary>
		public static bool BoundTrigger(CollisionShape a, CollisionShape b)
		{
			ulong indexA, indexB;
			GetKeyHash(a, b, out indexA, out indexB);
			// Exact order first, with the arguments passed unchanged.
			if (_boundTrigger.ContainsKey(indexA))
				return _boundTrigger[indexA](a, b);
			// Reversed order, with the arguments swapped to match how the test was registered.
			if (_boundTrigger.ContainsKey(indexB))
				return _boundTrigger[indexB](b, a);
			// Used for any pair not in the table, for example two ConvexHullShape instances.
			return uPTriggerMath.Convex_Convex(a, b);
		}

		/// <summary>
		/// Returns whether a shape contains the point or not using it's type.
		/// </summary>
		public static bool OriginTrigger(CollisionShape a, Vector3 origin)
		{
			// Lookup uses the runtime type, not the declared type, so only the listed concrete
			// types match.
			if (_originTrigger.ContainsKey(a.GetType()))
				return _originTrigger[a.GetType()](a, origin);
			// Fallback for shapes without a dedicated test, such as ConvexHullShape or kDOPShape.
			return uPTriggerMath.OriginInConvex(a, origin);
		}
		
		private static void GetKeyHash(CollisionShape a, CollisionShape b, out ulong hash1, out ulong hash2)
		{
			// Built the same way as in RegisterBoundTrigger, so lookups match the stored keys.
			hash1 = ((ulong)a.GetType().GetHashCode() << 32) + (ulong)b.GetType().GetHashCode();
			hash2 = ((ulong)b.GetType().GetHashCode() << 32) + (ulong)a.GetType().GetHashCode();
		}
	}
}
