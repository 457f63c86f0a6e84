/*
 * Portal refinement on the difference B minus A finds whether two convex shapes overlap. If they
 * do, it returns a unit normal, a depth and a contact point on each shape, given relative to that
 * shape's center. v0 is an interior point taken from the center offset. A first loop searches for
 * a portal triangle v1, v2, v4 crossed by the ray from v0 through the origin, and a second loop
 * pushes that portal out to the surface. Each portal vertex keeps its pair of shape points (a and
 * b, c and d, v3 and e), so weights on the difference can rebuild points on each shape.
 */
using uPhysics.Math;

using UnityEngine;

namespace uPhysics.Collision.Convex
{
    public class MPR
    {
        #region FIELDS

        /// <summary>
        /// Each loop runs at most 35 passes, because the counter is compared before it is
        /// incremented.
        /// </summary>
        private const int MAX_ITERATIONS = 34;

        #endregion

        #region methods

        public static bool Detect(ISupportMappable shapeA, ISupportMappable shapeB,
            out Vector3 pointA, out Vector3 pointB, out Vector3 normal, out float penetration)
        {
            normal = pointB = pointA = Vector3.zero;
            penetration = 0;

            var origin = shapeA.center;

            Vector3 v0 = shapeB.center - origin;

            if (v0.IsNearZero())
            {
                // Coinciding centers would make v0 zero; a tiny offset keeps later directions from
                // vanishing.
                v0 = new Vector3(1e-5f, 0, 0);
            }

            normal = -v0;

            var a = shapeA.SupportMapping(v0);
            var b = shapeB.SupportMapping(normal);
            var v1 = b - a;

            // v1 is the farthest difference point along -v0; if it does not pass the origin, the
            // shapes are apart.
            if (v1.Dot(normal) <= 0)
            {
                return false;
            }

            normal = v1.Cross(v0);

            // A zero cross product puts v0, v1 and the origin on one line, so that segment gives
            // the contact directly.
            if (normal.IsNearZero())
            {
                normal = (v1 - v0).normalized;
                penetration = normal.Dot(b - a);
                pointA = a - origin;
                pointB = b - shapeB.center;
                return true;
            }

            var c = shapeA.SupportMapping(-normal);
            var d = shapeB.SupportMapping(normal);
            var v2 = d - c;

            if (normal.Dot(v2) <= 0)
            {
                return false;
            }

            normal = (v1 - v0).Cross(v2 - v0);

            // The triangle normal must face away from v0; otherwise v1 and v2 trade places with
            // their shape points to flip the winding.
            if (normal.Dot(v0) > 0)
            {
                v1.SwapWith(ref v2);
                a.SwapWith(ref c);
                b.SwapWith(ref d);
                normal = -normal;
            }

            var phase2 = 0;
                while (phase2++ <= MAX_ITERATIONS)
                {
                    var v3 = shapeA.SupportMapping(-normal);
                    var e = shapeB.SupportMapping(normal);
                    var v4 = e - v3;

                    if (v4.Dot(normal) <= 0)
                    {
                        return false;
                    }

                    // If the origin is outside the plane through v0, v1, v4, then v4 replaces v2,
                    // and the next test does the same for v1. When neither holds, the ray through
                    // the origin crosses triangle v1, v2, v4.
                    if (v0.Dot((v1 ).Cross(v4 )) < 0)
                    {
                        v2 = v4;
                        c = v3;
                        d = e;

                        normal = (v1 - v0).Cross(v4 - v0);
                    }
                    else if (v0.Dot((v4 ).Cross(v2 )) < 0)
                    {
                        v1 = v4;
                        a = v3;
                        b = e;

                        normal = (v4 - v0).Cross(v2 - v0);
                    }
                    else
                    {
                        // ... we have found a portal.
                        var hit = false;

                        phase2 = 0;

                        while (phase2++ <= MAX_ITERATIONS)
                        {
                            normal = (v2 - v1).Cross(v4 - v1).normalized;

                            // hit latches once the origin is on the inner side of the portal.
                            if (normal.Dot(v1 ) >= 0 && !hit)
                                hit = true;

                            var v5 = shapeA.SupportMapping(-normal);
                            var f = shapeB.SupportMapping(normal);
                            var v6 = f - v5;

                            penetration = normal.Dot(v6);

                            // Stops when the new support v6 gains no more than 1e-5 past the
                            // portal, or when its plane does not reach the origin; only a latched
                            // hit fills the contact points.
                            if ((normal.Dot(v6 - v4)) <= 1e-5 || penetration <= 0)
                            {
                                if (hit)
                                {
                                    // These are the weights of the origin in tetrahedron v0, v1,
                                    // v2, v4; sc1 pairs with v0, which is built from the two
                                    // centers.
                                    var sc1 = v1.ScalarTriple(v2, v4);
                                    var sc2 = v4.ScalarTriple(v2, v0);
                                    var sc3 = v0.ScalarTriple(v1, v4);
                                    var sc4 = v2.ScalarTriple(v1, v0);

                                    var sum = sc1 + sc2 + sc3 + sc4;

                                    // A non-positive sum falls back to weighting the portal
                                    // triangle alone along the normal.
                                    if (sum <= 0)
                                    {
                                        sc1 = 0;
                                        sc2 = v2.ScalarTriple(v4, normal);
                                        sc3 = v4.ScalarTriple(v1, normal);
                                        sc4 = v1.ScalarTriple(v2, normal);

                                        sum = sc2 + sc3 + sc4;
                                    }

                                    var s = 1 / sum;
                                    // The A-side and B-side sums each rebuild a point, and the 0.5
                                    // averages them into a midpoint.
                                    var pos = (origin * sc1 + a * sc2 + c * sc3 + v3 * sc4 + 
                                        shapeB.center*sc1 + b*sc2 + d*sc3 + e*sc4) * s * 0.5f;

                                    pointA = pos - normal * (penetration * 0.5f) - origin;
                                    pointB = pos + normal * (penetration * 0.5f) - shapeB.center;
                                }
                                return hit;
                            }

                            // v6 replaces whichever portal vertex keeps the ray from v0 through
                            // the origin inside the portal.
                            if (v6.ScalarTriple(v0, v1) >= 0)
                            {
                                if (v6.ScalarTriple(v0, v2) >= 0)
                                {
                                    v1 = v6;
                                    a = v5;
                                    b = f;
                                }
                                else
                                {
                                    v4 = v6;
                                    v3 = v5;
                                    e = f;
                                }
                            }
                            else
                            {
                                if (v6.ScalarTriple(v0, v4) >= 0)
                                {
                                    v2 = v6;
                                    c = v5;
                                    d = f;
                                }
                                else
                                {
                                    v1 = v6;
                                    a = v5;
                                    b = f;
                                }
                            }
                        }
                    }
                }
            return false;
        }

        #endregion methods
    }
}
