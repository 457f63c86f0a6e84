// Stand-in for the Unity engine: SoftJointLimit, a joint limit in its Unity 4 form (with spring and damper).
namespace UnityEngine
{
    public struct SoftJointLimit
    {
        float m_Limit, m_Bounciness, m_Spring, m_Damper;

        public float limit { get { return m_Limit; } set { m_Limit = value; } }

        public float bounciness { get { return m_Bounciness; } set { m_Bounciness = value; } }

        public float spring { get { return m_Spring; } set { m_Spring = value; } }

        public float damper { get { return m_Damper; } set { m_Damper = value; } }
    }
}
