// Stand-in for the Unity engine: MonoBehaviour (lifecycle messages, Invoke, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Pending Invoke/InvokeRepeating calls, in the order they were made.
        sealed class Invocation
        {
            public MonoBehaviour target;
            public MethodInfo method;
            public double due;
            public float rate;
        }

        static readonly List<Invocation> s_invokes = new List<Invocation>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        internal bool m_awoken, m_started, m_live;

        // ---- Invoke ----

        public void Invoke(string methodName, float time) { Schedule(methodName, time, -1f); }

        /// <summary>
        /// A repeatRate of zero or less makes this a one-shot Invoke in this stub, because
        /// RunInvokes repeats only when rate is above zero; Unity instead throws an exception when
        /// the repeat rate is not larger than 0.00001.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Schedule(methodName, time, repeatRate); }

        public void CancelInvoke() { s_invokes.RemoveAll(i => i.target == (object)this); }

        void Schedule(string methodName, float time, float rate)
        {
            MethodInfo m = FindMethod(GetType(), methodName);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            s_invokes.Add(new Invocation { target = this, method = m, due = Time.s_time + time, rate = rate });
        }

        internal static void RunInvokes()
        {
            var due = s_invokes.FindAll(i => i.due <= Time.s_time + Time.Epsilon);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Invocation i in due)
            {
                if (!s_invokes.Contains(i)) continue;
                if (i.target.m_destroyed) { s_invokes.Remove(i); continue; }
                if (i.rate > 0f) i.due += i.rate;
                else s_invokes.Remove(i);
                Call(i.target, i.method, null);
            }
        }

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            s_coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in s_coroutines)
                if (co.m_owner == (object)this) co.m_done = true;
            s_coroutines.RemoveAll(co => co.m_done);
        }

        internal static void RunCoroutines()
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done) continue;
                if (co.m_owner.m_destroyed) co.m_done = true;
                else if (co.Ready) co.Advance();
            }
            s_coroutines.RemoveAll(co => co.m_done);
        }

        internal static void ClearSchedules()
        {
            s_invokes.Clear();
            foreach (Coroutine co in s_coroutines) co.m_done = true;
            s_coroutines.Clear();
        }

        // ---- lifecycle ----

        internal void Activate()
        {
            if (m_destroyed) return;
            if (!m_awoken)
            {
                m_awoken = true;
                SendLifecycle("Awake");
            }
            if (!m_destroyed && enabled && !m_live && gameObject.activeInHierarchy)
            {
                m_live = true;
                SendLifecycle("OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (!m_live) return;
            m_live = false;
            SendLifecycle("OnDisable");
        }

        internal override void EnabledChanged()
        {
            if (!m_awoken || m_destroyed || !gameObject.activeInHierarchy) return;
            if (!enabled) Deactivate();
            else Activate();
        }

        internal void SendLifecycle(string message)
        {
            MethodInfo m = FindMethod(GetType(), message);
            if (m == null) return;
            IEnumerator routine = Call(this, m, null) as IEnumerator;
            if (routine != null && message == "Start") StartCoroutine(routine);
        }

        bool Runnable { get { return !m_destroyed && enabled && gameObject.activeInHierarchy; } }

        static List<MonoBehaviour> Snapshot()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in EngineHost.s_objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if ((object)b != null) list.Add(b);
                }
            }
            return list;
        }

        // Start once for every awake, enabled, active behaviour that has not started yet.
        internal static void RunStarts()
        {
            for (int pass = 0; pass < 16; pass++)
            {
                List<MonoBehaviour> pending = Snapshot().FindAll(b => b.m_awoken && !b.m_started && b.Runnable);
                if (pending.Count == 0) return;
                foreach (MonoBehaviour b in pending)
                {
                    if (b.m_started || !b.Runnable) continue;
                    b.m_started = true;
                    b.SendLifecycle("Start");
                }
            }
        }

        // Update, LateUpdate, FixedUpdate: started, enabled behaviours of active objects.
        internal static void RunMessage(string message) { Run(message, b => b.m_started); }

        // OnGUI: every enabled behaviour of an active object.
        internal static void RunGui() { Run("OnGUI", b => b.m_awoken); }

        static void Run(string message, Predicate<MonoBehaviour> ready)
        {
            foreach (MonoBehaviour b in Snapshot())
            {
                if (!ready(b) || !b.Runnable) continue;
                MethodInfo m = FindMethod(b.GetType(), message);
                if (m != null) Call(b, m, null);
            }
        }

        // ---- reflection ----

        // The parameterless method of that name, private or inherited; the most-derived one wins.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo found;
            if (s_methods.TryGetValue((type, name), out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Declared))
                    if (m.Name == name && m.GetParameters().Length == 0 && !m.ContainsGenericParameters) { found = m; break; }
            s_methods[(type, name)] = found;
            return found;
        }

        // For SendMessage: with a value, a one-parameter method that takes it, else a parameterless one.
        internal static MethodInfo FindMessage(Type type, string name, object value, bool hasValue)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo none = null, one = null;
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name != name || m.ContainsGenericParameters) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0) none = none ?? m;
                    else if (ps.Length == 1)
                    {
                        Type p = ps[0].ParameterType;
                        bool fits = value == null ? true : p.IsInstanceOfType(value);
                        if (fits) one = one ?? m;
                    }
                }
                MethodInfo pick = hasValue ? (one ?? none) : (none ?? one);
                if (pick != null) return pick;
            }
            return null;
        }

        // Calls a script method; like Unity, an exception is logged and the frame goes on.
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + m.DeclaringType.Name + "." + m.Name + ")\n" + e.StackTrace);
                return null;
            }
        }
    }
}
