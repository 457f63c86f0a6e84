// Stand-in for the Unity engine: Collision, what OnCollisionEnter/Stay receive.
namespace UnityEngine
{
    public class Collision
    {
        readonly ContactPoint[] m_Contacts;

        internal Collision(ContactPoint[] contacts) { m_Contacts = contacts; }

        public ContactPoint[] contacts { get { return m_Contacts; } }
    }
}
