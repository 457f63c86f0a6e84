// Stand-in for the Unity engine: RaycastHit, what a ray struck.
namespace UnityEngine
{
    public struct RaycastHit
    {
        readonly Collider m_Collider;
        readonly Vector3 m_Point;
        readonly float m_Distance;

        internal RaycastHit(Collider collider, Vector3 point, float distance)
        {
            m_Collider = collider;
            m_Point = point;
            m_Distance = distance;
        }

        public float distance { get { return m_Distance; } }

        public Vector3 point { get { return m_Point; } }

        public Collider collider { get { return m_Collider; } }

        /// <summary>
        /// This is always the collider's transform, where Unity first gives the transform of the
        /// rigidbody that was hit.
        /// </summary>
        public Transform transform { get { return m_Collider ? m_Collider.transform : null; } }
    }
}
