// Stand-in for the Unity engine: Debug, the console log (drawing helpers do nothing).
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { EngineHost.Log(Text(message)); }

        public static void LogWarning(object message) { EngineHost.Log("Warning: " + Text(message)); }

        public static void LogError(object message) { EngineHost.Log("Error: " + Text(message)); }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }
    }
}
