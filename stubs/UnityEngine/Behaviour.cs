// Stand-in for the Unity engine: Behaviour, a component that can be enabled or disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                EnabledChanged();
            }
        }

        internal virtual void EnabledChanged() { }
    }
}
