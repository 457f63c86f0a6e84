// Stand-in for the Unity engine: AndroidJavaObject (no Java here; calls are logged).
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string m_className;

        public AndroidJavaObject(string className, params object[] args) { m_className = className; }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + m_className + "." + methodName + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }
    }
}
