// Stand-in for the Unity engine: Rigidbody, body settings kept as set (no simulation).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        [SerializeField] float m_Mass = 1f;
        [SerializeField] bool m_UseGravity = true;
        [SerializeField] bool m_IsKinematic;

        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        /// <summary>
        /// Zero until set here; Unity computes it from the body's colliders.
        /// </summary>
        public Vector3 centerOfMass { get; set; }

        public float mass { get { return m_Mass; } set { m_Mass = value; } }

        public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }

        public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
    }
}
