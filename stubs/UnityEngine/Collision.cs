// Stand-in for the Unity engine: Collision, what OnCollisionEnter/Stay receive.
namespace UnityEngine
{
    public class Collision
    {
        readonly Collider m_Collider;
        readonly ContactPoint[] m_Contacts;

        // collider is the other object's collider, as in Unity.
        public Collision(Collider collider, ContactPoint[] contacts)
        {
            m_Collider = collider;
            m_Contacts = contacts ?? new ContactPoint[0];
        }

        public ContactPoint[] contacts { get { return m_Contacts; } }

        public Collider collider { get { return m_Collider; } }

        public GameObject gameObject { get { return m_Collider ? m_Collider.gameObject : null; } }

        public Transform transform { get { return m_Collider ? m_Collider.transform : null; } }
    }
}
