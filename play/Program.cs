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
    /// &lt;message&gt; [&lt;number&gt;], touch &lt;object path&gt; &lt;object path&gt;, wait &lt;seconds&gt;,
    /// show [&lt;object path&gt;], quit.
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
                    Touch(arg);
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
                case "quit":
                    return false;
                default:
                    Console.WriteLine("commands: click <object path> (or <x> <y> for a GUI button), slide <slider number> <value>, drag <object path> <dx> [<dy>], send <object path> <message> [<number>], touch <object path> <object path>, wait <seconds>, show [<object path>], quit");
                    return true;
            }
        }

        static bool Number(string word, out float value)
        {
            return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// What the engine delivers by name, such as an animation event: "path message [number]".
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
            if (hasNumber)
            {
                // The number takes the receiver's parameter type (AddSoil takes a float, CompleteTask an int).
                object value = number;
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (m.Name == message && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsPrimitive)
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
        /// Two objects meet: both get OnTriggerEnter when either collider is a trigger, else
        /// OnCollisionEnter. "path path" (paths without spaces).
        /// </summary>
        static void Touch(string arg)
        {
            string[] paths = arg.Split(' ');
            GameObject a = paths.Length == 2 ? GameObject.Find(paths[0]) : null;
            GameObject b = paths.Length == 2 ? GameObject.Find(paths[1]) : null;
            Collider ca = a != null ? a.GetComponent<Collider>() : null;
            Collider cb = b != null ? b.GetComponent<Collider>() : null;
            if (ca == null || cb == null)
            {
                Console.WriteLine("touch needs two active objects with colliders: touch <object path> <object path>");
                return;
            }
            if (ca.isTrigger || cb.isTrigger)
            {
                EngineHost.Trigger("OnTriggerEnter", a, cb);
                EngineHost.Trigger("OnTriggerEnter", b, ca);
            }
            else
            {
                Vector3 point = (a.transform.position + b.transform.position) * 0.5f;
                EngineHost.Collide("OnCollisionEnter", a, ca, cb, point);
                EngineHost.Collide("OnCollisionEnter", b, cb, ca, point);
            }
            EngineHost.Run(SettleTime, FrameTime);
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
