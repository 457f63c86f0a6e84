/*
 * Tests two convex shapes for overlap with GJK on their Minkowski difference, whose points come
 * from the Support helpers as shape1's support minus shape2's support in the opposite direction.
 * Each Overlap overload grows a simplex list and passes it to VoronoiSolver.Solve, which trims it
 * in place and sets the next search direction. Once Solve reports the origin enclosed, the
 * overloads that fill ContactData hand over to MPR.Detect. The swept overload seeds its search
 * with the relative velocity and uses supports that include each shape's margin. It calls Distance
 * once a step fails to pass the origin.
 */
using uPhysics.Math;

using UnityEngine;
using System.Collections.Generic;

namespace uPhysics.Collision.Convex
{
    /// <summary>
    /// Gilbert–Johnson–Keerthi intersection algorithm.
    /// </summary>
	public static class GJK
	{
        #region FIELDS

        /// <summary>
        /// Step cap shared by every loop here; running out returns false.
        /// </summary>
        private const int MAX_ITERATIONS = 20;

        #endregion

        public static bool Overlap(ISupportMappable shape1,
            ISupportMappable shape2, Vector3 relativeVelo, out ContactData data)
        {
            data = new ContactData();

            var simplex = new List<Vector3>();

            simplex.Add(SupportWithMargin(shape1, shape2, relativeVelo));
            Vector3 direction = -relativeVelo;
            for (int k = 0; k < MAX_ITERATIONS; k++)
            {
                Vector3 supportPoint = SupportWithMargin(shape1, shape2, direction);
                simplex.Add(supportPoint);
                // A negative dot product means the newest support point stopped short of the
                // origin along the search direction, so the shapes are apart. Distance then
                // decides the result from their closest points and the relative velocity.
                if ((supportPoint.x * direction.x +
                    supportPoint.y * direction.y +
                    supportPoint.z * direction.z) < 0)
                {
                    return Distance(shape1, shape2, relativeVelo, out data);
                }
                // True means the four points enclose the origin; otherwise Solve has trimmed the
                // list and replaced direction.
                if (VoronoiSolver.Solve(simplex, ref direction))
                {
                    float pen;
                    // Contact fields are written straight into data, the depth is dropped, and MPR
                    // gets no velocity.
                    return MPR.Detect(shape1, shape2,
                        out data.contactA, out data.contactB, out data.normal, out pen);
                }
            }
            return false;
        }

        public static bool Overlap(ISupportMappable shape1, ISupportMappable shape2, out ContactData data)
        {
            data = new ContactData();

            // The search starts along the offset from shape2's center to shape1's.
            Vector3 direction = shape1.center - shape2.center;
            var simplex = new List<Vector3>();

            simplex.Add(Support(shape1, shape2, direction));
            direction = -direction;

            for (var i = 0; i < MAX_ITERATIONS; i++)
            {
                var support = Support(shape1, shape2, direction);
                simplex.Add(support);

                // Stopping short of the origin means no overlap; data stays a fresh ContactData.
                if ((support.x * direction.x +
                     support.y * direction.y +
                     support.z * direction.z) < 0)
                    return false;

                if (VoronoiSolver.Solve(simplex, ref direction))
                {
                    float pen;
                    return MPR.Detect(shape1, shape2,
                        out data.contactA, out data.contactB, out data.normal, out pen);
                }
            }
            return false;
        }

        public static bool Overlap(ISupportMappable shape1, ISupportMappable shape2)
        {
            Vector3 direction = shape1.center - shape2.center;
            var simplex = new List<Vector3>();

            simplex.Add(Support(shape1, shape2, direction));
            direction = -direction;

            for (var i = 0; i < MAX_ITERATIONS; i++)
            {
                var support = Support(shape1, shape2, direction);
                simplex.Add(support);

                if ((support.x * direction.x +
                     support.y * direction.y +
                     support.z * direction.z) < 0)
                    return false;

                if (VoronoiSolver.Solve(simplex, ref direction))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// simplex holds difference points, while simplex1 and simplex2 hold the matching points on
        /// shape1 and shape2 at the same indices, so weights found for simplex apply to them too.
        /// </summary>
        public static bool Distance(ISupportMappable shape1, ISupportMappable shape2, Vector3 relativeVelo, out ContactData data)
        {
            data = new ContactData();

            var simplex = new List<Vector3>();
            var simplex1 = new List<Vector3>();
            var simplex2 = new List<Vector3>();
            // The first four vertices are built by hand: along relativeVelo, along its opposite,
            // along a TripleProduct direction from the first edge, and along the first triangle's
            // normal. This gives a full tetrahedron before the loop.
            Vector3 supp = shape1.SupportMapping(relativeVelo) - shape2.SupportMapping(-relativeVelo);
            simplex.Add(supp); simplex1.Add(shape1.SupportMapping(relativeVelo)); simplex2.Add(shape2.SupportMapping(-relativeVelo));

            Vector3 direction = -relativeVelo;

            supp = shape1.SupportMapping(direction) - shape2.SupportMapping(-direction);
            simplex.Add(supp); simplex1.Add(shape1.SupportMapping(direction)); simplex2.Add(shape2.SupportMapping(-direction));

            direction = (simplex[1] - simplex[0]).TripleProduct(-simplex[0]);

            supp = shape1.SupportMapping(direction) - shape2.SupportMapping(-direction);
            simplex.Add(supp); simplex1.Add(shape1.SupportMapping(direction)); simplex2.Add(shape2.SupportMapping(-direction));

            direction = Vector3.Cross(simplex[0] - simplex[1], simplex[0] - simplex[2]);

            supp = shape1.SupportMapping(direction) - shape2.SupportMapping(-direction);
            simplex.Add(supp); simplex1.Add(shape1.SupportMapping(direction)); simplex2.Add(shape2.SupportMapping(-direction));

            var lastSupp = simplex[3];

            for (var i = 0; i < MAX_ITERATIONS; i++)
            {
                int p_i;
                float a, b, c;
                // The solver's point, negated, is the next search direction; p_i is the vertex
                // dropped below, and a, b, c weight the other three in the switch. A near-zero
                // point returns true with data at its defaults.
                direction = -ClosestPointSolver.Solve(simplex, out p_i, out a, out b, out c);

                // early out, inside hull
                if (direction.IsNearZero())
                    return true;

                var support1 = shape1.SupportMapping(direction);
                var support2 = shape2.SupportMapping(-direction);

                var support = support1 - support2;

                var dirN = direction.magnitude;
                direction /= dirN;
                // Direction is normalized first so the gain is a distance; a new support reaching
                // less than 1e-5 past the last vertex means the search has converged.
                if (Vector3.Dot(direction, support) - Vector3.Dot(direction, lastSupp) < 1e-5)
                {
                    // Each case combines the three vertices other than p_i in the order paired
                    // with a, b, c, and the same weights on simplex1 and simplex2 give each
                    // shape's point.
                    switch (p_i)
                    {
                        case 0:
                            {
                                data.contactA = simplex1[1] * a + simplex1[3] * b + simplex1[2] * c;
                                data.contactB = simplex2[1] * a + simplex2[3] * b + simplex2[2] * c;
                                break;
                            }
                        case 1:
                            {
                                data.contactA = simplex1[0] * a + simplex1[2] * b + simplex1[3] * c;
                                data.contactB = simplex2[0] * a + simplex2[2] * b + simplex2[3] * c;
                                break;
                            }
                        case 2:
                            {
                                data.contactA = simplex1[0] * a + simplex1[3] * b + simplex1[1] * c;
                                data.contactB = simplex2[0] * a + simplex2[3] * b + simplex2[1] * c;
                                break;
                            }
                        case 3:
                            {
                                data.contactA = simplex1[0] * a + simplex1[1] * b + simplex1[2] * c;
                                data.contactB = simplex2[0] * a + simplex2[1] * b + simplex2[2] * c;
                                break;
                            }
                    }
                    // normal runs from shape2's point to shape1's, and normN is the gap between
                    // them.
                    data.normal = data.contactA - data.contactB;

                    float normN = data.normal.magnitude;
                    data.normal /= normN;
                    // A squared length of normal.Scaled(relativeVelo) below the squared gap gives
                    // false.
                    if (data.normal.Scaled(relativeVelo).sqrMagnitude < normN*normN)
                        return false;

                    // Contacts are made relative to each center, the same form MPR.Detect returns.
                    data.contactA -= shape1.center;
                    data.contactB -= shape2.center;
                    return true;
                }

                // The dropped vertex leaves all three lists at the same index and the new support
                // is appended, keeping the lists aligned with the newest vertex last.
                simplex.RemoveAt(p_i);
                simplex1.RemoveAt(p_i);
                simplex2.RemoveAt(p_i);

                simplex.Add(support); simplex1.Add(support1); simplex2.Add(support2);
                lastSupp = simplex[3];
            }
            return false;
        }

        // HELPERS
        #region HELPERS

        static Vector3 Support(ISupportMappable shape1, ISupportMappable shape2, Vector3 dir)
        {
            // Shape1's support along dir minus shape2's along -dir is the difference's support
            // along dir.
            return shape1.SupportMapping(dir) - shape2.SupportMapping(-dir);
        }
        static Vector3 SupportWithMargin(ISupportMappable shape1, ISupportMappable shape2, Vector3 dir)
        {
            return shape1.SupportMappingWithMargin(dir) - shape2.SupportMappingWithMargin(-dir);
        }

        #endregion
	}
}
