// Stand-in for the Unity engine: EngineHost, the player loop and scene loading driven by the start program and tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Every live GameObject, in creation order.
        internal static readonly List<GameObject> s_objects = new List<GameObject>();

        static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<Object, double>> s_destroys = new List<KeyValuePair<Object, double>>();
        static string s_pendingScene;
        static AsyncOperation s_pendingOperation;
        static int s_pendingFrame;
        static double s_fixedTime;

        internal static Vector2? s_guiClick;
        internal static readonly Dictionary<int, float> s_sliders = new Dictionary<int, float>();
        internal static int s_sliderIndex;

        public static List<string> Logs { get; } = new List<string>();

        public static void Register(string scene, Action build) { s_scenes[scene] = build; }

        public static bool IsRegistered(string scene) { return s_scenes.ContainsKey(scene); }

        // The live root objects in creation order (for the start program's show).
        public static List<GameObject> Roots()
        {
            return s_objects.FindAll(go => !go.m_destroyed && (object)go.transform.parent == null);
        }

        // Destroys every root not kept by DontDestroyOnLoad, then builds the scene.
        public static void Load(string scene)
        {
            Action build;
            if (!s_scenes.TryGetValue(scene, out build))
            {
                Debug.LogError("Level '" + scene + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in s_objects.ToArray())
                if (!go.m_destroyed && (object)go.transform.parent == null && !go.m_keepOnLoad) Object.DestroyNow(go);
            Application.s_loadedLevelName = scene;
            build();
        }

        public static void Step(float dt = 0.02f)
        {
            Time.BeginFrame(dt);
            MonoBehaviour.RunStarts();
            s_fixedTime += Time.s_deltaTime;
            // At most 16 fixed steps run in one frame, and the time left over stays in s_fixedTime
            // for later frames. Unity limits this catch-up through Time.maximumDeltaTime instead.
            for (int n = 0; n < 16 && Time.s_fixedDeltaTime > 0f && s_fixedTime + Time.Epsilon >= Time.s_fixedDeltaTime; n++)
            {
                s_fixedTime -= Time.s_fixedDeltaTime;
                Time.s_inFixedStep = true;
                MonoBehaviour.RunMessage("FixedUpdate");
                Time.s_inFixedStep = false;
            }
            MonoBehaviour.RunMessage("Update");
            MonoBehaviour.RunInvokes();
            MonoBehaviour.RunCoroutines();
            MonoBehaviour.RunMessage("LateUpdate");
            Gui();

            // Due destroys run after the OnGUI pass, so an object destroyed during Update still
            // gets OnGUI this frame. Unity destroys it before rendering, which comes ahead of
            // OnGUI.
            Predicate<KeyValuePair<Object, double>> isDue = d => d.Value <= Time.s_time + Time.Epsilon;
            List<KeyValuePair<Object, double>> due = s_destroys.FindAll(isDue);
            s_destroys.RemoveAll(isDue);
            foreach (KeyValuePair<Object, double> d in due) Object.DestroyNow(d.Key);

            if (s_pendingScene != null && Time.s_frameCount >= s_pendingFrame)
            {
                string scene = s_pendingScene;
                AsyncOperation op = s_pendingOperation;
                s_pendingScene = null;
                s_pendingOperation = null;
                Load(scene);
                if (op != null) op.m_done = true;
            }
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            int steps = (int)Math.Ceiling(seconds / dt - 1e-3);
            for (int i = 0; i < steps; i++) Step(dt);
        }

        // NGUI's click: only an active object with an enabled collider gets OnClick.
        public static bool Click(GameObject go)
        {
            // No ray is cast here, so an object that is hidden behind another or off screen still
            // takes the click. NGUI sends OnClick only to what its camera's raycast hits.
            if (!go || !go.activeInHierarchy) return false;
            bool hasCollider = Array.Exists(go.GetComponents<Collider>(), c => c.enabled);
            return hasCollider && go.Deliver("OnClick", null, false, false);
        }

        public static bool Click(string path) { return Click(GameObject.Find(path)); }

        public static void Trigger(string message, GameObject receiver, Collider other)
        {
            receiver.Deliver(message, other, true, false);
        }

        public static void Collide(string message, GameObject receiver, Collider self, Collider other, Vector3 point)
        {
            var contact = new ContactPoint(point, self, other);
            receiver.Deliver(message, new Collision(new ContactPoint[] { contact }), true, false);
        }

        public static void ClickGUI(Vector2 point) { s_guiClick = point; }

        public static void SetSlider(int index, float value) { s_sliders[index] = value; }

        // The frame's OnGUI pass; a pending GUI click or slider value is used up by it.
        static void Gui()
        {
            s_sliderIndex = 0;
            MonoBehaviour.RunGui();
            s_guiClick = null;
            s_sliders.Clear();
        }

        public static void SetScreen(int width, int height)
        {
            Screen.s_width = width;
            Screen.s_height = height;
        }

        public static void Reset()
        {
            foreach (GameObject go in s_objects)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components) c.m_destroyed = true;
            }
            s_objects.Clear();
            s_destroys.Clear();
            s_pendingScene = null;
            s_pendingOperation = null;
            s_fixedTime = 0;
            MonoBehaviour.ClearSchedules();
            Time.Reset();
            PlayerPrefs.DeleteAll();
            Logs.Clear();
            s_guiClick = null;
            s_sliders.Clear();
            SetScreen(1136, 640);
            Application.s_loadedLevelName = "";
        }

        internal static void Log(string line)
        {
            Logs.Add(line);
            Console.WriteLine(line);
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (!obj) return;
            s_destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_time + Math.Max(0f, delay)));
        }

        // LoadLevel: end of this frame; LoadLevelAsync: end of the next one.
        internal static void QueueLoad(string scene, AsyncOperation operation, int framesLater)
        {
            s_pendingScene = scene;
            s_pendingOperation = operation;
            s_pendingFrame = Time.s_frameCount + framesLater;
        }
    }
}
