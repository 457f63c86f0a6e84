// Stand-in for the Unity engine: GameObject (active state, components, Find, SendMessage).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_keepOnLoad;
        readonly Transform m_transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            EngineHost.s_objects.Add(this);
        }

        public Transform transform { get { return m_transform; } }

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in the
        /// tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is kept here; Unity logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_activeSelf || m_destroyed) return false;
                Transform p = m_transform.m_parent;
                return (object)p == null || p.m_gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            ChangeHierarchy(this, () => m_activeSelf = value);
        }

        public Collider collider { get { return GetComponent<Collider>(); } }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_components)
                if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        // Self first, then the children depth first; only objects active in the hierarchy.
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in m_transform.m_children)
            {
                T found = child.m_gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform) || componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: cannot add " + componentType.Name + " to " + name);
                return null;
            }
            // RequireComponent attributes are not honoured here; Unity adds the required
            // components along with this one.
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_gameObject = this;
            m_components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if ((object)b != null && activeInHierarchy) b.Activate();
            return c;
        }

        public void SendMessage(string methodName) { Deliver(methodName, null, false, true); }

        public void SendMessage(string methodName, object value) { Deliver(methodName, value, true, true); }

        // Calls the method on every script of this object; returns whether one received it.
        internal bool Deliver(string methodName, object value, bool hasValue, bool requireReceiver)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in m_components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if ((object)b == null || b.m_destroyed) continue;
                    MethodInfo m = MonoBehaviour.FindMessage(b.GetType(), methodName, value, hasValue);
                    if (m == null) continue;
                    received = true;
                    object[] args = null;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1)
                    {
                        Type p = ps[0].ParameterType;
                        args = new object[] { value == null && p.IsValueType ? Activator.CreateInstance(p) : value };
                    }
                    MonoBehaviour.Call(b, m, args);
                }
            }
            if (!received && requireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
            return received;
        }

        // Active objects only. "/a/b" starts at a root; "a/b" prefers a root a, then any active a.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rootOnly = name[0] == '/';
            string[] parts = name.TrimStart('/').Split('/');
            for (int pass = 0; pass < 2; pass++)
            {
                if (pass == 1 && rootOnly) break;
                foreach (GameObject go in EngineHost.s_objects)
                {
                    bool isRoot = (object)go.m_transform.m_parent == null;
                    if (isRoot != (pass == 0) || go.name != parts[0] || !go.activeInHierarchy) continue;
                    Transform t = go.m_transform;
                    for (int i = 1; i < parts.Length && (object)t != null; i++)
                    {
                        Transform next = null;
                        foreach (Transform child in t.m_children)
                            if (child.m_gameObject.m_activeSelf && child.name == parts[i]) { next = child; break; }
                        t = next;
                    }
                    if ((object)t != null) return t.m_gameObject;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array in this stub; Unity throws a UnityException
            // for a tag missing from the tag manager.
            var list = new List<GameObject>();
            foreach (GameObject go in EngineHost.s_objects)
                if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }

        // ---- activation ----

        internal void CollectTree(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform child in m_transform.m_children.ToArray()) child.m_gameObject.CollectTree(list);
        }

        // Runs a change to the hierarchy, then the Awake/OnEnable/OnDisable it causes below top.
        internal static void ChangeHierarchy(GameObject top, Action change)
        {
            var tree = new List<GameObject>();
            top.CollectTree(tree);
            var before = new bool[tree.Count];
            for (int i = 0; i < tree.Count; i++) before[i] = tree[i].activeInHierarchy;
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                bool now = tree[i].activeInHierarchy;
                if (!before[i] && now) tree[i].BecameActive();
                else if (before[i] && !now) tree[i].BecameInactive();
            }
        }

        internal void BecameActive()
        {
            foreach (Component c in m_components.ToArray())
            {
                if (!activeInHierarchy) break;
                MonoBehaviour b = c as MonoBehaviour;
                if ((object)b != null) b.Activate();
            }
        }

        internal void BecameInactive()
        {
            foreach (Component c in m_components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if ((object)b == null) continue;
                b.Deactivate();
                b.StopAllCoroutines();
            }
        }
    }
}
