// Stand-in for the Unity engine: ConfigurableJoint, joint limits kept as set.
namespace UnityEngine
{
    public class ConfigurableJoint : Component
    {
        [SerializeField] SoftJointLimit m_LowAngularXLimit;
        [SerializeField] SoftJointLimit m_HighAngularXLimit;

        public SoftJointLimit lowAngularXLimit { get { return m_LowAngularXLimit; } set { m_LowAngularXLimit = value; } }

        public SoftJointLimit highAngularXLimit { get { return m_HighAngularXLimit; } set { m_HighAngularXLimit = value; } }
    }
}
