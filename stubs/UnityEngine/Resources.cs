// Stand-in for the Unity engine: Resources.Load from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] s_audio = { ".wav", ".mp3", ".ogg", ".aif", ".aiff" };
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        // "Sounds/click" finds Resources/Sounds/click.<any extension>; null when there is none.
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string stem = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(file), stem, StringComparison.OrdinalIgnoreCase)) continue;
                Object asset;
                if (s_loaded.TryGetValue(file, out asset) && asset) return asset;
                bool audio = Array.IndexOf(s_audio, Path.GetExtension(file).ToLowerInvariant()) >= 0;
                // This gives an empty AudioClip or plain Object named after the file, and the
                // file's content is never read, unlike Unity.
                asset = audio ? new AudioClip() : new Object();
                asset.name = stem;
                s_loaded[file] = asset;
                return asset;
            }
            return null;
        }
    }
}
