// Stand-in for the Unity engine: WheelCollider, wheel settings kept as set; rpm is set by the host.
namespace UnityEngine
{
    public class WheelCollider : Collider
    {
        [SerializeField] float m_Radius = 0.5f;

        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        public float motorTorque { get; set; }

        public float brakeTorque { get; set; }

        public float steerAngle { get; set; }

        public float rpm { get; set; }
    }
}
