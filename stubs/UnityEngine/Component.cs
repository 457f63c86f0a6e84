// Stand-in for the Unity engine: Component, a part attached to a GameObject.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject.transform; } }

        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        // Unity 4 shortcut properties.
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }

        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }

        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }

        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
    }
}
