/*
 * Processes the simplex from GJK in place, with the newest point last. It drops points whose
 * region cannot hold the origin and writes the next search direction toward the origin. Edge,
 * triangle and tetrahedron cases are chosen by count. Only the tetrahedron case can return true,
 * when the origin is on the inner side of all three faces sharing the newest point; otherwise it
 * removes one point and re-solves the rest as a triangle.
 */
using System.Collections.Generic;

using UnityEngine;

using uPhysics.Math;

namespace uPhysics.Collision.Convex
{
    public static class VoronoiSolver
    {
        #region methods

        public static bool Solve(List<Vector3> simplex, ref Vector3 direction)
        {
            // In the edge case, simplex[1] is newest. When the origin lies ahead of it along the
            // edge, the search turns perpendicular to the edge by TripleProduct; otherwise it
            // heads straight at the origin and both points stay.
            if (simplex.Count == 2)
            {
                var AB = simplex[0] - simplex[1];
                var AO = -simplex[1];

                if (Vector3.Dot(AB, AO) > 0)
                {
                    direction = Math.Vector3Extension.TripleProduct(AB, AO);
                }
                else
                {
                    direction = AO;
                }
            }
            else if (simplex.Count == 3)
            {
                var A = simplex[2];
                var B = simplex[1];
                var C = simplex[0];

                var AO = -A;
                var AB = B - A;
                var AC = C - A;
                var ABC = Vector3.Cross(AB, AC);

                // If the origin is beyond edge AC, seen in the triangle's plane, keep AC, else AB,
                // else only A, whichever region faces the origin.
                if ((Vector3.Cross(ABC, AC).Dot(AO)) > 0)
                {
                    if (AC.Dot(AO) > 0)
                    {
                        simplex.Clear();
                        simplex.Add(C);
                        simplex.Add(A);

                        direction = Math.Vector3Extension.TripleProduct(AC, AO);
                    }
                    else if (AB.Dot(AO) > 0)
                    {
                        simplex.Clear();
                        simplex.Add(B);
                        simplex.Add(A);

                        direction = Math.Vector3Extension.TripleProduct(AB, AO);
                    }
                    else
                    {
                        simplex.Clear();
                        simplex.Add(A);

                        direction = AO;
                    }
                }
                else
                {
                    if ((Vector3.Cross(AB, ABC).Dot(AO)) > 0)
                    {
                        if (AB.Dot(AO) > 0)
                        {
                            simplex.Clear();
                            simplex.Add(B);
                            simplex.Add(A);

                            direction = Math.Vector3Extension.TripleProduct(AB, AO);
                        }
                        else
                        {
                            simplex.Clear();
                            simplex.Add(A);

                            direction = AO;
                        }
                    }
                    else
                    {
                        // If the origin lies over the face, all three points stay and the search
                        // follows the face normal on the origin's side.
                        if (ABC.Dot(AO) > 0)
                        {
                            direction = ABC;
                        }
                        else
                        {
                            // B and C trade places so the winding matches the flipped direction
                            // -ABC.
                            simplex.Clear();
                            simplex.Add(B);
                            simplex.Add(C);
                            simplex.Add(A);

                            direction = -ABC;
                        }
                    }
                }
            }
            else
            {
                var D = simplex[3];
                var C = simplex[2];
                var B = simplex[1];
                var A = simplex[0];

                var AO = -D;
                var AB = C - D;
                var AC = B - D;
                var AD = A - D;

                var ABC = Vector3.Cross(AB, AC);
                var ACD = Vector3.Cross(AC, AD);
                var ADB = Vector3.Cross(AD, AB);

                // Each sign records which side of a face the vertex off that face lies on, and the
                // origin passes a face when its sign matches. An origin exactly on a face plane
                // gives sign 0 and counts as outside.
                var BAC = System.Math.Sign(ACD.Dot(AB));
                var CAD = System.Math.Sign(ADB.Dot(AC));
                var DAB = System.Math.Sign(ABC.Dot(AD));

                bool ABCO = System.Math.Sign(ACD.Dot(AO)) == BAC;
                bool ACDO = System.Math.Sign(ADB.Dot(AO)) == CAD;
                bool ADBO = System.Math.Sign(ABC.Dot(AO)) == DAB;

                if (ABCO && ACDO && ADBO)
                {
                    return true;
                }
                // The vertex off the failed face is removed, and the search points to the origin's
                // side of that face; the recursive call then treats the remaining three as a
                // triangle.
                if (!ABCO)
                {
                    simplex.RemoveAt(2);
                    direction = ACD * -BAC;
                }
                else if (!ACDO)
                {
                    simplex.RemoveAt(1);
                    direction = ADB * -CAD;
                }
                else
                {
                    simplex.RemoveAt(0);
                    direction = ABC * -DAB;
                }
                return Solve(simplex, ref direction);

            }
            // The edge and triangle cases never report enclosure.
            return false;
        }

        #endregion
    }
}
