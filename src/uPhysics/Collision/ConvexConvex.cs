using UnityEngine;

using uPhysics.Shapes;

namespace uPhysics.Collision
{
    public static class ConvexConvex
    {
        /// <summary>
        /// Gilbert’s Algorithm (Gilbert et al. 1988) is an old algorithm to determine the distance between two convex polytopes.
        /// Polytopes could be computer generated models or actual physical objects from the real world and this algorithm
        /// has been used to perform collision detection. The algorithm only has support mapping because Gilbert’s algorithm
        /// only uses object points to do distance calculations, as a result this algorithm works for all convex shaped objects.
        /// </summary>
        public static ContactData Overlap(CollisionShape a, CollisionShape b)
        {
            ContactData data;
            // The casts throw InvalidCastException if a shape does not implement ISupportMappable.
            // Returns null when there is no contact.
            if (Convex.GJK.Overlap((Convex.ISupportMappable)a, (Convex.ISupportMappable)b, out data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// delta is passed as the relative velocity, so this uses the margin-aware search with its
        /// Distance fallback.
        /// </summary>
        public static ContactData Sweep(CollisionShape a, CollisionShape b, Vector3 delta)
        {
            ContactData data;
            if (Convex.GJK.Overlap((Convex.ISupportMappable)a, (Convex.ISupportMappable)b, delta, out data))
                return data;
            return null;
        }
    }

    /// <summary>
    /// Expects a to be a SphereShape and b a CapsuleShape. The `as` casts yield null otherwise, and
    /// the member accesses then throw. The dispatcher swaps arguments to keep this order.
    /// </summary>
    public class SphereCapsule : INarrowPhase
    {
        public ContactData Overlap(CollisionShape a, CollisionShape b)
        {
            var sphere = a as SphereShape;
            var capsule = b as CapsuleShape;
            var endc = capsule.endcaps;

            var ra = sphere.radius;
            var rb = capsule.radius;

            var radialDistanceRequirement = ra + rb;
            radialDistanceRequirement *= radialDistanceRequirement;

            var centerA = sphere.center;

            var pointOnSegment = Math.uPMath.ClosestPoint_PointSegment(centerA, endc);

            var delta = centerA - pointOnSegment;
            // Compares squared lengths to avoid a square root, and the 1e-5 tolerance counts
            // touching as contact. Example: radii 1 and 0.5 give 2.25, so a gap of 1.4 (squared
            // 1.96) is a contact.
            if (delta.sqrMagnitude - radialDistanceRequirement < 1e-5)
            {
                delta.Normalize();
                // The normal points from the segment toward the sphere centre. Contacts lie along
                // it, scaled by each radius.
                return new ContactData(delta * -ra, pointOnSegment - capsule.center + delta * rb, delta);
            }
            return null;
        }

        public ContactData Sweep(CollisionShape a, CollisionShape b, Vector3 delta)
        {
            var sphere = a as SphereShape;
            var capsule = b as CapsuleShape;

            // Inflating the capsule by the sphere radius turns the moving sphere into a moving
            // point, so a segment test suffices. t <= 1 keeps only hits within this step's delta.
            var seg = new Math.uPSegment(sphere.center, true, delta);
            var endc = capsule.endcaps;
            var rr = sphere.radius + capsule.radius;
            Vector3 hitPos;
            float t;
            if (Math.uPRaycastingMath.IntersectSegmentCapsule(seg, endc, rr,
                out hitPos, out t) && t <= 1)
            {
                var pointOnSegment = Math.uPMath.ClosestPoint_PointSegment(hitPos, endc);

                var normal = (hitPos - pointOnSegment).normalized;
                return new ContactData(normal * -sphere.radius, pointOnSegment - capsule.center + normal * capsule.radius, normal);
            }

            return null;
        }
    }

    public class SphereSphere : INarrowPhase
    {
        public ContactData Overlap(CollisionShape a, CollisionShape b)
        {
            var sphereA = a as SphereShape;
            var sphereB = b as SphereShape;

            var ra = sphereA.radius;
            var rb = sphereB.radius;

            var radialDistanceRequirement = ra + rb;

            var delta = sphereA.center - sphereB.center;
            if (delta.sqrMagnitude - radialDistanceRequirement * radialDistanceRequirement < 1e-5)
            {
                // If the centres coincide, Unity's Normalize yields a zero vector, so the normal
                // and contacts are zero.
                delta.Normalize();
                return new ContactData(delta * -ra, delta * rb, delta);
            }
            return null;
        }

        public ContactData Sweep(CollisionShape a, CollisionShape b, Vector3 delta)
        {
            var sphereA = a as SphereShape;
            var sphereB = b as SphereShape;

            var ra = sphereA.radius;
            var rb = sphereB.radius;

            var rr = ra + rb;

	        var centerB = sphereB.center;

            var centerA = sphereA.center;
			
			var offset = centerA - centerB;
			// Solves |offset + t*delta| = rr for the earlier root using the half-b form. Example:
			// A at the origin, B at (5,0,0), both of radius 1, delta (10,0,0) give c = 21, b2 =
			// -50, a2 = 100, and root t = 0.3, touching at x = 3.
			var c = offset.sqrMagnitude - rr * rr;
			var b2 = Vector3.Dot(delta, offset);
			var a2 = delta.sqrMagnitude;

			// A negative discriminant gives NaN, so the test below fails and null is returned. A
			// start that already overlaps (c < 0) gives a negative t and still counts as a hit; a
			// negative t from a start apart means the spheres move away and never touch.
			var ts = (-b2 - Mathf.Sqrt(b2 * b2 - a2 * c)) / a2;

			if (ts <= 1 && (ts >= 0 || c < 0))
			{
				centerA = centerA + delta*ts;
                var normal = (centerA - centerB).normalized;
                return new ContactData(normal * -ra, normal * rb, normal);
			}
			
            return null;
        }
    }

    public static class NarrowphaseDispatcher
    {
        static System.Collections.Generic.Dictionary<ulong, INarrowPhase> _narrowPhase;
        static NarrowphaseDispatcher()
        {
            _narrowPhase = new System.Collections.Generic.Dictionary<ulong, INarrowPhase>();
            RegisterTest(typeof(SphereShape), typeof(SphereShape), new SphereSphere());
            RegisterTest(typeof(SphereShape), typeof(CapsuleShape), new SphereCapsule());
        }

        static void RegisterTest(System.Type a, System.Type b, INarrowPhase narrowphase)
        {
            // The key packs the first type's hash into the high 32 bits and adds the second's.
            // Registering the same pair again replaces the test.
            var hash = ((ulong)a.GetHashCode() << 32) + ((ulong)b.GetHashCode());
            if (_narrowPhase.ContainsKey(hash))
            {
                _narrowPhase[hash] = narrowphase;
                return;
            }
            _narrowPhase.Add(hash, narrowphase);
        }

        public static ContactData Overlap(CollisionShape a, CollisionShape b)
        {
            ulong key, swappedKey;
            GetKeyHash(a, b, out key, out swappedKey);
            if (_narrowPhase.ContainsKey(key))
                return _narrowPhase[key].Overlap(a, b);

            // The pair was registered in the other order. Arguments are swapped so the test gets
            // its expected types, and the result is turned back to a's point of view.
            if (_narrowPhase.ContainsKey(swappedKey))
                return Swapped(_narrowPhase[swappedKey].Overlap(b, a));

            // Pairs with no dedicated test fall back to the general convex test.
            return ConvexConvex.Overlap(a, b);
        }

        public static ContactData Sweep(CollisionShape a, CollisionShape b, Vector3 delta)
        {
            ulong key, swappedKey;
            GetKeyHash(a, b, out key, out swappedKey);
            if (_narrowPhase.ContainsKey(key))
                return _narrowPhase[key].Sweep(a, b, delta);

            // Swapped, b moves by -delta relative to a.
            if (_narrowPhase.ContainsKey(swappedKey))
                return Swapped(_narrowPhase[swappedKey].Sweep(b, a, -delta));

            return ConvexConvex.Sweep(a, b, delta);
        }

        static ContactData Swapped(ContactData data)
        {
            return data == null ? null : new ContactData(data.contactB, data.contactA, -data.normal);
        }

        static void GetKeyHash(CollisionShape a, CollisionShape b, out ulong hash1, out ulong hash2)
        {
            hash1 = ((ulong)a.GetType().GetHashCode() << 32) + (ulong)b.GetType().GetHashCode();
            hash2 = ((ulong)b.GetType().GetHashCode() << 32) + (ulong)a.GetType().GetHashCode();
        }

        /// <summary>
        /// Returns null when no dedicated test exists in either order. It does not report whether
        /// the match was found in reversed order.
        /// </summary>
        public static INarrowPhase GetNarrowphase(CollisionShape a, CollisionShape b)
        {
            ulong hash1, hash2;
            GetKeyHash(a, b, out hash1, out hash2);
            if (_narrowPhase.ContainsKey(hash1))
                return _narrowPhase[hash1];
            if (_narrowPhase.ContainsKey(hash2))
                return _narrowPhase[hash2];
            return null;
        }
    }
}
