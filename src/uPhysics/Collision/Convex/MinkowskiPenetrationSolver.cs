/*
 * Picks a contact normal for two shapes by sampling a fixed list of directions and keeping the one
 * along which their Minkowski difference reaches least. For each direction, the support of a minus
 * the support of b in the opposite direction is projected onto that direction. The smallest
 * projection marks where the difference has its nearest supporting plane. Both overloads run the
 * same search and write only contactNormal, leaving the rest of data as passed in.
 */
using uPhysics.Math;

using UnityEngine;

using uPhysics.Shapes;

namespace uPhysics.Collision.Convex
{
    public static class MinkowskiPenetrationSolver
    {
        #region FIELDS

        /// <summary>
        /// These are the candidate normals, tested in this order. The normal written is always one
        /// of these entries, so no direction between them can be chosen.
        /// </summary>
        static Vector3[] _searchDirections = new Vector3[]
                {
                    new Vector3( 0f,          1f,          0f),
                    new Vector3(-0.587786f,   0.809017f,   0f),
                    new Vector3(-0.2978455f,  0.809017f,   0.5067257f),
                    new Vector3( 0.2978455f,  0.809017f,   0.5067257f),
                    new Vector3( 0.587786f,   0.809017f,   0f),
                    new Vector3( 0.2978455f,  0.809017f,  -0.5067257f),
                    new Vector3(-0.2978455f,  0.809017f,  -0.5067257f),
                    new Vector3(-0.7366823f,  0.499995f,   0.4552995f),
                    new Vector3( 0f,          0.499995f,   0.8660245f),
                    new Vector3( 0.7366823f,  0.499997f,   0.4552995f),
                    new Vector3( 0.7366823f,  0.499995f,  -0.4552995f),
                    new Vector3( 0f,          0.499995f,  -0.8660245f),
                    new Vector3(-0.7366823f,  0.499997f,  -0.4552995f),
                    new Vector3(-0.951058f,   0.309013f,   0f),
                    new Vector3(-0.4726856f,  0.309013f,   0.825278f),
                    new Vector3( 0.4726856f,  0.309013f,   0.825278f),
                    new Vector3( 0.951058f,   0.309013f,   0f),
                    new Vector3( 0.4726856f,  0.309013f,  -0.825278f),
                    new Vector3(-0.4726856f,  0.309013f,  -0.825278f),
                    new Vector3(-0.850648f,   0f,         -0.525736f),
                    new Vector3(-0.850648f,   0f,          0.525736f),
                    new Vector3(-0f,          0f,          1f),
                    new Vector3( 0.850648f,   0f,          0.525736f),
                    new Vector3( 0.850648f,   0f,         -0.525736f),
                    new Vector3(-0f,          0f,         -1f),
                    new Vector3(-0.951058f,  -0.309013f,   0f),
                    new Vector3(-0.4726856f, -0.309013f,   0.825278f),
                    new Vector3( 0.4726856f, -0.309013f,   0.825278f),
                    new Vector3( 0.951058f,  -0.309013f,   0f),
                    new Vector3( 0.4726856f, -0.309013f,  -0.825278f),
                    new Vector3(-0.4726856f, -0.309013f,  -0.825278f),
                    new Vector3(-0.7366823f, -0.499995f,   0.4552995f),
                    new Vector3( 0f,         -0.499995f,   0.8660245f),
                    new Vector3( 0.7366823f, -0.499997f,   0.4552995f),
                    new Vector3( 0.7366823f, -0.499995f,  -0.4552995f),
                    new Vector3( 0f,         -0.499995f,  -0.8660245f),
                    new Vector3(-0.7366823f, -0.499997f,  -0.4552995f),
                    new Vector3(-0.587786f,  -0.809017f,   0f),
                    new Vector3(-0.2978455f, -0.809017f,  -0.5067257f),
                    new Vector3( 0.2978455f, -0.809017f,  -0.5067257f),
                    new Vector3( 0.587786f,  -0.809017f,   0f),
                    new Vector3( 0.2978455f, -0.809017f,   0.5067257f),
                    new Vector3(-0.2978455f, -0.809017f,   0.5067257f),
                    new Vector3( 0f,         -1f,          0f)
                };

        #endregion

    #region methods
        public static void GetCollisionData(CollisionShape a, CollisionShape b, ref CollisionData data)
        {
            var nSearchDirections = _searchDirections.Length;
            var projection = 0f;
            // Starting at float.MaxValue lets the first finite projection set contactNormal; ties
            // keep the earlier entry because the test is strict.
            var minProj = float.MaxValue;
            for (var i = 0; i < nSearchDirections; i++)
            {
                // This is the support of a minus b along this direction. For example, if the
                // difference spanned x from -1 to 2, +x would project to 2 and -x to 1, so -x
                // would win over +x.
                var supportScr = a.SupportMapping(_searchDirections[i]) -  // global
                             b.SupportMapping(-_searchDirections[i]);

                projection = supportScr.Dot(_searchDirections[i]); // global

                if (projection < minProj)
                {
                    minProj = projection;
                    // Only the direction is stored; the smallest projection itself is not written
                    // to data.
                    data.contactNormal = _searchDirections[i];
                }
            }
        }

        /// <summary>
        /// Runs the same search as the overload above.
        /// </summary>
        public static void GetCollisionData(CollisionShape a, CollisionShape b,
                                            Vector3         relativeVelo,
                                            ref CollisionData data)
        {
            var nSearchDirections = _searchDirections.Length;

            var projection = 0f;

            var minProj = float.MaxValue;

            for (var i = 0; i < nSearchDirections; i++)
            {
                var supportScr = a.SupportMapping(_searchDirections[i]) -  // global
                                 b.SupportMapping(-_searchDirections[i]);

                projection = supportScr.Dot( _searchDirections[i] ); // global

                if (projection < minProj)
                {
                    minProj = projection;
                    data.contactNormal = _searchDirections[i];
                }
            }
        }
        #endregion
        }


}
