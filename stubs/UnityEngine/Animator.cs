// Stand-in for the Unity engine: Animator, parameters kept as set and read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { m_parameters[name] = value; }

        public bool GetBool(string name) { object v; return m_parameters.TryGetValue(name, out v) && v is bool && (bool)v; }

        public void SetFloat(string name, float value) { m_parameters[name] = value; }

        public float GetFloat(string name) { object v; return m_parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }

    }
}
