// Stand-in for the Unity engine: Application (level loading, platform, URL and quit requests).
namespace UnityEngine
{
    public static class Application
    {
        internal static string s_loadedLevelName = "";

        public static string loadedLevelName { get { return s_loadedLevelName; } }

        public static bool isPlaying { get { return true; } }

        /// <summary>
        /// Fixed at WindowsPlayer in this stub; Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }

        public static void LoadLevel(string name) { EngineHost.QueueLoad(name, null, 0); }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            var op = new AsyncOperation();
            EngineHost.QueueLoad(levelName, op, 1);
            return op;
        }

        public static void OpenURL(string url) { EngineHost.Log("OpenURL " + url); }

        public static void Quit() { EngineHost.Log("Quit"); }
    }
}
