// Stand-in for the Unity engine: Component, a part attached to a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject.transform; } }

        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        // Unity 4 shortcut properties.
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
    }
}
