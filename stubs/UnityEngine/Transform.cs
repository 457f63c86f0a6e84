// Stand-in for the Unity engine: Transform, the object tree with local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition = Vector3.zero;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }

        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }

        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

        public Vector3 localEulerAngles
        {
            get { return m_localRotation.eulerAngles; }
            set { m_localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return (object)m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = (object)m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return (object)m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = (object)m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return (object)m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, point);
            return (object)m_parent == null ? p : m_parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = (object)m_parent == null ? point : m_parent.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(m_localRotation) * (p - m_localPosition), m_localScale);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

        // Local axes, as Unity's default Space.Self.
        public void Rotate(Vector3 eulerAngles) { m_localRotation = m_localRotation * Quaternion.Euler(eulerAngles); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        public void Translate(Vector3 translation) { position = position + TransformDirection(translation); }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(dir, Vector3.up);
        }

        // ---- hierarchy ----

        public Transform parent { get { return m_parent; } set { SetParent(value); } }

        // The world position, rotation and scale stay, as with Unity's parent setter.
        void SetParent(Transform parent)
        {
            if ((object)parent == m_parent) return;
            for (Transform t = parent; (object)t != null; t = t.m_parent)
                if ((object)t == this)
                {
                    Debug.LogError("Cannot make " + name + " a child of itself or of its own child.");
                    return;
                }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            GameObject.ChangeHierarchy(gameObject, () =>
            {
                if ((object)m_parent != null) m_parent.m_children.Remove(this);
                m_parent = parent;
                if ((object)parent != null) parent.m_children.Add(this);
                position = pos;
                rotation = rot;
                m_localScale = (object)parent == null ? scale : Divide(scale, parent.lossyScale);
            });
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while ((object)t.m_parent != null) t = t.m_parent;
                return t;
            }
        }

        public int childCount { get { return m_children.Count; } }

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException, where Unity throws
        /// a UnityException.
        /// </summary>
        public Transform GetChild(int index) { return m_children[index]; }

        // A child name or an "a/b" path below this transform, whatever the children's active state.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.m_children)
                    if (child.name == part) { next = child; break; }
                if ((object)next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        /// <summary>
        /// This walks a copy of the child list, so reparenting during the loop skips no child,
        /// unlike Unity, whose enumerator reads the live children by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

        // Component-wise a / b, 0 where b is 0.
        internal static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }
    }
}
