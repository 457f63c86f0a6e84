using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// The start: does the host's part of the engine. Registers the scene builders, loads
    /// MainScene (or the scene named by the first argument), runs frames at a fixed step and reads commands from standard input:
    /// click &lt;object path&gt; (or &lt;x&gt; &lt;y&gt;), slide &lt;n&gt; &lt;value&gt;, drag &lt;object path&gt; &lt;dx&gt; [&lt;dy&gt;], send &lt;object path&gt;
    /// &lt;message&gt; [&lt;number&gt; or &lt;object path&gt;], touch &lt;object path&gt; &lt;object path&gt;, part &lt;object path&gt;
    /// &lt;object path&gt;, wait &lt;seconds&gt;, show [&lt;object path&gt;], inspect &lt;object path&gt;, quit.
    /// The game's log goes to standard output through the engine stand-in.
    /// </summary>
    public static class Program
    {
        public const float FrameTime = 0.02f;

        // Time run after the load and after each click, so tweens and delayed calls settle.
        const float SettleTime = 1.5f;

        /// <summary>
        /// Every scene the game loads, by the name it loads it with.
        /// </summary>
        public static void RegisterScenes()
        {
            EngineHost.Register(GameScene.m_mainScene, MainScene.Build);
            EngineHost.Register(GameScene.m_loadScene, LoadingScene.Build);
            ObjectScenes.Register();
            // The level scenes: "level01".."level16", "level00mini", "level00big".
            LevelScene.Register();
        }

        public static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "physics")
            {
                PhysicsScene.Run();
                return;
            }

            RegisterScenes();
            // A scene name loads that scene instead (the test scenes: aicar, effects, testcube, testui).
            EngineHost.Load(args.Length > 0 && EngineHost.IsRegistered(args[0]) ? args[0] : GameScene.m_mainScene);
            EngineHost.Run(SettleTime, FrameTime);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.TrimEnd();
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                int logCount = EngineHost.Logs.Count;
                if (!Run(line))
                {
                    return;
                }
                // The game quit itself (Application.Quit is logged as "Quit").
                if (EngineHost.Logs.FindIndex(logCount, l => l == "Quit") >= 0)
                {
                    return;
                }
            }
        }

        // One command; false ends the program.
        static bool Run(string line)
        {
            line = line.TrimStart();
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1);
            switch (command)
            {
                case "click":
                    string[] xy = arg.Split(' ');
                    float x, y;
                    if (xy.Length == 2 && Number(xy[0], out x) && Number(xy[1], out y))
                    {
                        // A point on the screen: what the scripts' own GUI buttons (OnGUI) take.
                        EngineHost.ClickGUI(new Vector2(x, y));
                        EngineHost.Run(SettleTime, FrameTime);
                    }
                    else if (EngineHost.Click(arg))
                    {
                        EngineHost.Run(SettleTime, FrameTime);
                    }
                    else
                    {
                        Console.WriteLine("nothing clicked: no active object with an enabled collider at \"" + arg + "\"");
                    }
                    return true;
                case "drag":
                    Drag(arg);
                    return true;
                case "slide":
                    string[] slider = arg.Split(' ');
                    int index;
                    float value;
                    if (slider.Length == 2 && int.TryParse(slider[0], out index) && Number(slider[1], out value))
                    {
                        EngineHost.SetSlider(index, value);
                        EngineHost.Run(SettleTime, FrameTime);
                    }
                    else
                    {
                        Console.WriteLine("slide needs a slider number (0 for the first) and a value");
                    }
                    return true;
                case "send":
                    Send(arg);
                    return true;
                case "touch":
                    Touch(command, arg, "Enter", "Stay");
                    return true;
                case "part":
                    Touch(command, arg, "Exit");
                    return true;
                case "wait":
                    float seconds;
                    if (Number(arg, out seconds) && seconds >= 0f)
                    {
                        EngineHost.Run(seconds, FrameTime);
                    }
                    else
                    {
                        Console.WriteLine("wait needs a number of seconds");
                    }
                    return true;
                case "show":
                    Console.Write(Show(arg));
                    return true;
                case "inspect":
                    Console.Write(Inspect(arg));
                    return true;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("commands: click <object path> (or <x> <y> for a GUI button), slide <slider number> <value>, drag <object path> <dx> [<dy>], send <object path> <message> [<number> or <object path>], touch <object path> <object path>, part <object path> <object path>, wait <seconds>, show [<object path>], inspect <object path>, quit");
                    return true;
            }
        }

        static bool Number(string word, out float value)
        {
            return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// What the engine delivers by name, such as an animation event: "path message [number]",
        /// or "path message object-path" for a receiver that takes a Transform or a GameObject.
        /// </summary>
        static void Send(string arg)
        {
            List<string> words = new List<string>(arg.Split(' '));
            float number = 0f;
            bool hasNumber = words.Count > 2 && Number(words[words.Count - 1], out number);
            if (hasNumber)
            {
                words.RemoveAt(words.Count - 1);
            }
            object target = hasNumber ? null : ObjectArgument(words);
            GameObject go = words.Count > 1 ? GameObject.Find(string.Join(" ", words.GetRange(0, words.Count - 1))) : null;
            if (go == null)
            {
                Console.WriteLine("send needs an active object and a message: send <object path> <message> [<number>]");
                return;
            }
            string message = words[words.Count - 1];
            // Purchases and their callbacks come only from billing, which answers unpaid here.
            if (message.StartsWith("pay", StringComparison.OrdinalIgnoreCase) || message.Contains("callback"))
            {
                Console.WriteLine("not sent: \"" + message + "\" is billing's answer, and billing does not pay here");
                return;
            }
            Type needed = hasNumber || target != null ? null : NeededParameter(go, message);
            if (needed != null)
            {
                Console.WriteLine("not sent: \"" + message + "\" needs a " + needed.Name + " argument");
                return;
            }
            if (target != null)
            {
                go.SendMessage(message, target);
            }
            else if (hasNumber)
            {
                // The number takes the receiver's parameter type (AddSoil takes a float, CompleteTask an int).
                object value = number;
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    foreach (MethodInfo m in Receivers(b, message))
                    {
                        if (m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsPrimitive)
                        {
                            value = Convert.ChangeType(value, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture);
                        }
                    }
                }
                go.SendMessage(message, value);
            }
            else
            {
                go.SendMessage(message);
            }
            EngineHost.Run(SettleTime, FrameTime);
        }

        /// <summary>
        /// A script's methods of that name, its own class's and its bases'.
        /// </summary>
        static List<MethodInfo> Receivers(MonoBehaviour b, string message)
        {
            List<MethodInfo> found = new List<MethodInfo>();
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == message)
                    {
                        found.Add(m);
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// When the last words name an active object and the words before them an object and a
        /// message whose receiver takes a Transform or a GameObject, that object as the receiver
        /// takes it; the words are cut to "path message".
        /// </summary>
        static object ObjectArgument(List<string> words)
        {
            for (int i = 1; i < words.Count - 1; i++)
            {
                GameObject go = GameObject.Find(string.Join(" ", words.GetRange(0, i)));
                GameObject argument = GameObject.Find(string.Join(" ", words.GetRange(i + 1, words.Count - i - 1)));
                if (go == null || argument == null)
                {
                    continue;
                }
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    foreach (MethodInfo m in Receivers(b, words[i]))
                    {
                        ParameterInfo[] ps = m.GetParameters();
                        if (ps.Length == 1 && (ps[0].ParameterType == typeof(Transform) || ps[0].ParameterType == typeof(GameObject)))
                        {
                            words.RemoveRange(i + 1, words.Count - i - 1);
                            return ps[0].ParameterType == typeof(Transform) ? (object)argument.transform : argument;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The parameter type of a receiver that cannot be called without an argument (none of
        /// its script's methods of that name takes none), or null.
        /// </summary>
        static Type NeededParameter(GameObject go, string message)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
            {
                List<MethodInfo> methods = Receivers(b, message);
                if (methods.Count > 0 && !methods.Exists(m => m.GetParameters().Length == 0))
                {
                    return methods[0].GetParameters()[0].ParameterType;
                }
            }
            return null;
        }

        /// <summary>
        /// Two objects meet or part: both get OnTrigger&lt;phase&gt; for each phase when either
        /// collider is a trigger, else OnCollision&lt;phase&gt;. "path path" (paths without spaces).
        /// </summary>
        static void Touch(string command, string arg, params string[] phases)
        {
            string[] paths = arg.Split(' ');
            GameObject a = paths.Length == 2 ? GameObject.Find(paths[0]) : null;
            GameObject b = paths.Length == 2 ? GameObject.Find(paths[1]) : null;
            Collider ca = a != null ? a.GetComponent<Collider>() : null;
            Collider cb = b != null ? b.GetComponent<Collider>() : null;
            if (ca == null || cb == null)
            {
                Console.WriteLine(command + " needs two active objects with colliders: " + command + " <object path> <object path>");
                return;
            }
            foreach (string phase in phases)
            {
                if (ca.isTrigger || cb.isTrigger)
                {
                    EngineHost.Trigger("OnTrigger" + phase, a, cb);
                    EngineHost.Trigger("OnTrigger" + phase, b, ca);
                }
                else
                {
                    Vector3 point = (a.transform.position + b.transform.position) * 0.5f;
                    EngineHost.Collide("OnCollision" + phase, a, ca, cb, point);
                    EngineHost.Collide("OnCollision" + phase, b, cb, ca, point);
                }
            }
            // One frame, so that a short effect (a waypoint's 1 s hold) is seen; wait runs on.
            EngineHost.Step(FrameTime);
        }

        /// <summary>
        /// A finger drag on a scroll view (or on an object inside one): the view follows the
        /// finger over a few frames; on release its UICenterOnChild centres the nearest child.
        /// "path dx dy": the path may hold spaces, the numbers are the last words.
        /// </summary>
        static void Drag(string arg)
        {
            List<string> words = new List<string>(arg.Split(' '));
            List<float> numbers = new List<float>();
            float number;
            while (words.Count > 1 && numbers.Count < 2 && Number(words[words.Count - 1], out number))
            {
                numbers.Insert(0, number);
                words.RemoveAt(words.Count - 1);
            }
            if (numbers.Count == 0)
            {
                Console.WriteLine("drag needs an object path and a distance: drag <object path> <dx> [<dy>]");
                return;
            }
            string path = string.Join(" ", words);
            GameObject go = GameObject.Find(path);
            if (go == null && numbers.Count == 2)
            {
                // The path itself ended in a number ("... mode 0 -600").
                path += " " + numbers[0].ToString(CultureInfo.InvariantCulture);
                numbers.RemoveAt(0);
                go = GameObject.Find(path);
            }
            float dx = numbers[0];
            float dy = numbers.Count > 1 ? numbers[1] : 0f;
            UIScrollView view = null;
            for (Transform t = go != null ? go.transform : null; t != null && view == null; t = t.parent)
            {
                view = t.GetComponent<UIScrollView>();
            }
            if (view == null)
            {
                Console.WriteLine("nothing dragged: no active scroll view at \"" + path + "\"");
                return;
            }
            DragView(view, dx, dy);
            EngineHost.Run(SettleTime, FrameTime);
        }

        /// <summary>
        /// The finger moves the view by (dx, dy) over ten frames and lets go; the view's
        /// UICenterOnChild, if any, centres the nearest child.
        /// </summary>
        public static void DragView(UIScrollView view, float dx, float dy)
        {
            const int frames = 10;
            for (int i = 0; i < frames; i++)
            {
                view.MoveRelative(new Vector3(dx / frames, dy / frames, 0f));
                EngineHost.Step(FrameTime);
            }
            UICenterOnChild center = view.GetComponentInChildren<UICenterOnChild>();
            if (center != null)
            {
                center.Recenter();
            }
        }

        /// <summary>
        /// The active objects below the object at path (or below every root) as an indented tree,
        /// with what the player sees of each: sprite, label text, alpha when faded, off screen,
        /// whether a UI button takes clicks, and whether its audio plays.
        /// </summary>
        static string Show(string path)
        {
            StringBuilder text = new StringBuilder();
            if (path.Trim().Length == 0)
            {
                foreach (GameObject root in EngineHost.Roots())
                {
                    if (root.activeSelf)
                    {
                        Show(root, 0, 1f, text);
                    }
                }
                return text.ToString();
            }
            GameObject go = GameObject.Find(path);
            if (go == null)
            {
                return "no active object at \"" + path + "\"\n";
            }
            Show(go, 0, ParentAlpha(go.transform.parent), text);
            return text.ToString();
        }

        static void Show(GameObject go, int depth, float parentAlpha, StringBuilder text)
        {
            float alpha = parentAlpha * OwnAlpha(go);
            text.Append(' ', depth * 2).Append(go.name);
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
            {
                text.Append("  sprite=").Append(sprite.spriteName);
            }
            UILabel label = go.GetComponent<UILabel>();
            if (label != null && label.enabled)
            {
                text.Append("  label=\"").Append(label.text).Append('"');
            }
            if (alpha < 0.995f)
            {
                text.Append("  alpha=").Append(alpha.ToString("0.00", CultureInfo.InvariantCulture));
            }
            if (OffScreen(go))
            {
                text.Append("  (off screen)");
            }
            // A UI button the UI camera can click (the world's colliders are not buttons).
            if (go.transform.root.GetComponent<UIRoot>() != null)
            {
                foreach (Collider collider in go.GetComponents<Collider>())
                {
                    if (collider.enabled)
                    {
                        text.Append("  [clickable]");
                        break;
                    }
                }
            }
            AudioSource audio = go.GetComponent<AudioSource>();
            if (audio != null)
            {
                text.Append(audio.isPlaying ? "  [audio playing " : "  [audio stopped ");
                text.Append(audio.clip != null ? audio.clip.name : "no clip").Append(']');
            }
            // What has faded out is not seen: its children are left out.
            if (alpha < 0.005f)
            {
                text.Append("  (faded out)\n");
                return;
            }
            text.Append('\n');
            for (int i = 0; i < go.transform.childCount; i++)
            {
                GameObject child = go.transform.GetChild(i).gameObject;
                if (child.activeSelf)
                {
                    Show(child, depth + 1, alpha, text);
                }
            }
        }

        /// <summary>
        /// The object's world position, rotation (Euler angles) and scale, then a line per
        /// component with its public fields (static ones too) and properties that hold plain
        /// values; an Animator adds its parameters as set, a Terrain the lowest point of its
        /// heightmap and how many cells of each alphamap layer above the first weigh 0.5 or more.
        /// </summary>
        static string Inspect(string path)
        {
            GameObject go = GameObject.Find(path);
            if (go == null)
            {
                return "no active object at \"" + path + "\"\n";
            }
            Transform t = go.transform;
            StringBuilder text = new StringBuilder(go.name);
            text.Append("  position=").Append(Value(t.position)).Append("  rotation=").Append(Value(t.rotation.eulerAngles));
            text.Append("  scale=").Append(Value(t.lossyScale)).Append('\n');
            foreach (Component c in go.GetComponents<Component>())
            {
                text.Append("  ").Append(c.GetType().Name);
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
                {
                    Member(f.Name, f.FieldType, () => f.GetValue(c), text);
                }
                foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (p.GetGetMethod() != null && p.GetIndexParameters().Length == 0)
                    {
                        Member(p.Name, p.PropertyType, () => p.GetValue(c), text);
                    }
                }
                if (c is Animator)
                {
                    // The stand-in keeps the parameters in a private table; reflection reads it.
                    FieldInfo table = typeof(Animator).GetField("m_parameters", BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (KeyValuePair<string, object> parameter in (Dictionary<string, object>)table.GetValue(c))
                    {
                        text.Append("  ").Append(parameter.Key).Append('=').Append(Value(parameter.Value));
                    }
                }
                if (c is Terrain && ((Terrain)c).terrainData != null)
                {
                    InspectTerrain(t, ((Terrain)c).terrainData, text);
                }
                text.Append('\n');
            }
            return text.ToString();
        }

        // "  name=value" when the value is a number, bool, string, enum, vector, quaternion or colour.
        static void Member(string name, Type type, Func<object> read, StringBuilder text)
        {
            if (!(type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector2) || type == typeof(Vector3)
                || type == typeof(Quaternion) || type == typeof(Color)))
            {
                return;
            }
            try
            {
                text.Append("  ").Append(name).Append('=').Append(Value(read()));
            }
            catch (TargetInvocationException)
            {
                // A property that cannot be read on this object is left out.
            }
        }

        static string Value(object value)
        {
            if (value is float || value is double)
            {
                return Convert.ToDouble(value).ToString("0.####", CultureInfo.InvariantCulture);
            }
            if (value is Vector2)
            {
                return Tuple(((Vector2)value).x, ((Vector2)value).y);
            }
            if (value is Vector3)
            {
                return Tuple(((Vector3)value).x, ((Vector3)value).y, ((Vector3)value).z);
            }
            if (value is Quaternion)
            {
                Quaternion q = (Quaternion)value;
                return Tuple(q.x, q.y, q.z, q.w);
            }
            if (value is Color)
            {
                Color c = (Color)value;
                return Tuple(c.r, c.g, c.b, c.a);
            }
            return value == null ? "null" : value is string ? "\"" + value + "\"" : value.ToString();
        }

        static string Tuple(params float[] parts)
        {
            return "(" + string.Join(", ", Array.ConvertAll(parts, part => Value(part))) + ")";
        }

        // The heightmap's lowest point in the world, and the cells each layer above the first carries.
        static void InspectTerrain(Transform t, TerrainData data, StringBuilder text)
        {
            int width = data.heightmapWidth, height = data.heightmapHeight;
            float[,] heights = data.GetHeights(0, 0, width, height);
            int lowX = 0, lowZ = 0;
            for (int z = 0; z < height; z++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (heights[z, x] < heights[lowZ, lowX])
                    {
                        lowX = x;
                        lowZ = z;
                    }
                }
            }
            Vector3 size = data.size;
            Vector3 low = t.position + new Vector3(lowX * size.x / (width - 1), heights[lowZ, lowX] * size.y, lowZ * size.z / (height - 1));
            text.Append("  lowest point=").Append(Value(low));
            float[,,] maps = data.GetAlphamaps(0, 0, data.alphamapWidth, data.alphamapHeight);
            for (int layer = 1; layer < data.alphamapLayers; layer++)
            {
                int cells = 0;
                for (int z = 0; z < data.alphamapHeight; z++)
                {
                    for (int x = 0; x < data.alphamapWidth; x++)
                    {
                        cells += maps[z, x, layer] >= 0.5f ? 1 : 0;
                    }
                }
                text.Append("  layer ").Append(layer).Append(" cells=").Append(cells);
            }
        }

        // A widget of a UI lying wholly outside the screen (one slid away by its tween).
        static bool OffScreen(GameObject go)
        {
            UIWidget widget = go.GetComponent<UIWidget>();
            UIRoot root = go.transform.root.GetComponent<UIRoot>();
            if (widget == null || root == null)
            {
                return false;
            }
            Vector3 p = root.transform.InverseTransformPoint(go.transform.position);
            float halfHeight = root.manualHeight / 2f;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            return Mathf.Abs(p.x) - widget.width / 2f > halfWidth || Mathf.Abs(p.y) - widget.height / 2f > halfHeight;
        }

        // NGUI multiplies a widget's alpha into the widgets and panels below it.
        static float OwnAlpha(GameObject go)
        {
            UIWidget widget = go.GetComponent<UIWidget>();
            if (widget != null)
            {
                return widget.alpha;
            }
            UIPanel panel = go.GetComponent<UIPanel>();
            return panel != null ? panel.alpha : 1f;
        }

        static float ParentAlpha(Transform parent)
        {
            return parent == null ? 1f : ParentAlpha(parent.parent) * OwnAlpha(parent.gameObject);
        }

    }
}
