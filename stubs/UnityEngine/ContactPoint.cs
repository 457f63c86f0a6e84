// Stand-in for the Unity engine: ContactPoint, one point of a collision.
namespace UnityEngine
{
    public struct ContactPoint
    {
        readonly Vector3 m_Point;
        readonly Collider m_ThisCollider, m_OtherCollider;

        internal ContactPoint(Vector3 point, Collider thisCollider, Collider otherCollider)
        {
            m_Point = point;
            m_ThisCollider = thisCollider;
            m_OtherCollider = otherCollider;
        }

        public Vector3 point { get { return m_Point; } }

        public Collider thisCollider { get { return m_ThisCollider; } }

        public Collider otherCollider { get { return m_OtherCollider; } }
    }
}
