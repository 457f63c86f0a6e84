// Stand-in for the Unity engine: UnityEngine.Object (names, destroyed-object semantics, Destroy, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;

        readonly int m_instanceID = ++s_nextId;
        string m_name = "";
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }

        public override int GetHashCode() { return m_instanceID; }

        // Unity: a destroyed object compares equal to null and converts to false.
        internal static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public static bool operator ==(Object x, Object y)
        {
            if ((object)x == null) return IsNull(y);
            if ((object)y == null) return IsNull(x);
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        // Destroy takes effect at the end of the frame (or after t seconds of scaled time).
        public static void Destroy(Object obj, float t = 0f) { EngineHost.QueueDestroy(obj, t); }

        public static void DestroyObject(Object obj, float t = 0f) { Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component) go = ((Component)target).gameObject;
            // The flag is set on any GameObject, including a child, and nothing is logged; Unity
            // acts only on root GameObjects or components on them, and for anything else it logs a
            // warning and keeps nothing.
            if ((object)go != null) go.m_keepOnLoad = true;
        }

        /// <summary>
        /// Only components of active objects are searched here, so a type such as GameObject, or
        /// one that is not a Component, gives null; Unity's FindObjectOfType can also return other
        /// loaded Object types.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in EngineHost.s_objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        // ---- destruction ----

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj)) return;
            GameObject go = obj as GameObject;
            if ((object)go != null) { DestroyTree(go); return; }
            Component c = obj as Component;
            if ((object)c == null) { obj.m_destroyed = true; return; }
            if (c is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            DestroyComponent(c);
            c.gameObject.m_components.Remove(c);
        }

        // OnDisable (if it is live), then OnDestroy (if it woke).
        static void DestroyComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if ((object)b != null)
            {
                b.Deactivate();
                b.StopAllCoroutines();
                b.CancelInvoke();
                if (b.m_awoken) b.SendLifecycle("OnDestroy");
            }
            c.m_destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            var tree = new List<GameObject>();
            go.CollectTree(tree);
            foreach (GameObject g in tree)
                if (g.activeInHierarchy) g.BecameInactive();
            foreach (GameObject g in tree)
                foreach (Component c in g.m_components.ToArray())
                    if (!c.m_destroyed) DestroyComponent(c);
            Transform t = go.transform;
            if ((object)t.m_parent != null) t.m_parent.m_children.Remove(t);
            t.m_parent = null;
            foreach (GameObject g in tree) g.m_destroyed = true;
            EngineHost.s_objects.RemoveAll(g => g.m_destroyed);
        }

        // ---- Instantiate: copy the tree, then the serialized fields, then wake the copy ----

        // The game instantiates only prefab objects.
        public static Object Instantiate(GameObject original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(original, null, map);
            root.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopySerialized(pair.Key, pair.Value, map, 0);
            if (root.activeInHierarchy)
            {
                var tree = new List<GameObject>();
                root.CollectTree(tree);
                foreach (GameObject g in tree)
                    if (g.activeInHierarchy) g.BecameActive();
            }
            return root;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            go.m_activeSelf = src.m_activeSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            Transform t = go.transform, st = src.transform;
            map[st] = t;
            t.m_localPosition = st.m_localPosition;
            t.m_localRotation = st.m_localRotation;
            t.m_localScale = st.m_localScale;
            if ((object)parent != null)
            {
                t.m_parent = parent;
                parent.m_children.Add(t);
            }
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                var copy = (Component)New(c.GetType());
                copy.m_gameObject = go;
                go.m_components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.m_children.ToArray())
                CloneTree(child.gameObject, t, map);
            return go;
        }

        static object New(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        // Public fields and [SerializeField] private ones of a serializable type, down the hierarchy.
        static void CopySerialized(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (!IsSerializable(f.FieldType)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, depth));
                }
            }
        }

        static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                Object o = value as Object;
                Object copy;
                if ((object)o != null && map.TryGetValue(o, out copy)) return copy;
                return o;
            }
            if (type == typeof(string)) return value ?? "";
            if (type.IsPrimitive || type.IsEnum || (type.IsValueType && type.Namespace == "UnityEngine")) return value;
            // A nested value deeper than this becomes null in this stub, whereas Unity's
            // serialization depth limit is 10 levels.
            if (depth > 7) return null;
            if (type.IsArray)
            {
                Type e = type.GetElementType();
                Array from = value as Array;
                Array to = Array.CreateInstance(e, from == null ? 0 : from.Length);
                for (int i = 0; i < to.Length; i++) to.SetValue(CopyValue(from.GetValue(i), e, map, depth + 1), i);
                return to;
            }
            if (IsList(type))
            {
                Type e = type.GetGenericArguments()[0];
                var to = (IList)Activator.CreateInstance(type);
                if (value != null)
                    foreach (object item in (IList)value) to.Add(CopyValue(item, e, map, depth + 1));
                return to;
            }
            object result = New(type);
            if (value != null) CopySerialized(value, result, map, depth + 1);
            return result;
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        // The field types Unity serializes.
        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsPointer) return false;
            if (t.IsArray || IsList(t))
            {
                if (t.IsArray && t.GetArrayRank() != 1) return false;
                Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                return !e.IsArray && !IsList(e) && IsSerializable(e);
            }
            if (t.IsValueType && t.Namespace == "UnityEngine") return true;
            if (t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsInterface && !t.IsGenericType;
        }
    }
}
