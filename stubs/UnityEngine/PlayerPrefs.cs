// Stand-in for the Unity engine: PlayerPrefs, saved key/value settings (kept in memory).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }

        public static void SetInt(string key, int value) { s_values[key] = value; }

        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }

        public static void SetFloat(string key, float value) { s_values[key] = value; }

        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }

        public static void SetString(string key, string value) { s_values[key] = value; }

        public static void DeleteAll() { s_values.Clear(); }

        // A key stored as another type reads as the default, as in Unity.
        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return s_values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }
    }
}
