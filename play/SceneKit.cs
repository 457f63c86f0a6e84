using UnityEngine;

namespace Play
{
    /// <summary>
    /// Small helpers for the scene builders: they create objects and components as a Unity scene
    /// file holds them. A scene is built under switched-off roots, its fields are wired, then
    /// Wake switches the roots on, so every Awake sees its fields set, as at a scene load.
    /// </summary>
    public static class SceneKit
    {
        /// <summary>
        /// A root object, switched off while it is built.
        /// </summary>
        public static GameObject Root(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        /// <summary>
        /// The NGUI root laid out for that screen height, with its UI camera.
        /// </summary>
        public static GameObject UIRoot(int manualHeight)
        {
            GameObject uiRoot = Root("UI Root");
            uiRoot.AddComponent<UIRoot>().manualHeight = manualHeight;
            Child(uiRoot, "Camera").AddComponent<Camera>();
            return uiRoot;
        }

        /// <summary>
        /// Switches built roots on in order: their Awakes run in that order, depth first.
        /// </summary>
        public static void Wake(params GameObject[] roots)
        {
            foreach (GameObject root in roots)
            {
                root.SetActive(true);
            }
        }

        public static GameObject Child(GameObject parent, string name, float x = 0f, float y = 0f)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            go.transform.localPosition = new Vector3(x, y, 0f);
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.layer = parent.layer;
            return go;
        }

        /// <summary>
        /// Switched off in the scene (a prefab template, a closed prompt, a hidden board).
        /// </summary>
        public static GameObject Off(GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        public static UISprite Sprite(GameObject go, int width, int height, string spriteName = "")
        {
            UISprite sprite = go.AddComponent<UISprite>();
            sprite.width = width;
            sprite.height = height;
            sprite.spriteName = spriteName;
            return sprite;
        }

        public static UILabel Label(GameObject go, string text = "")
        {
            UILabel label = go.AddComponent<UILabel>();
            label.text = text;
            return label;
        }

        /// <summary>
        /// An NGUI image button: a collider the UI camera clicks, a UIButton whose tweenTarget is
        /// the button's own sprite.
        /// </summary>
        public static GameObject Button(GameObject parent, string name, float x, float y, int width, int height, string spriteName = "")
        {
            GameObject go = Child(parent, name, x, y);
            Sprite(go, width, height, spriteName);
            go.AddComponent<BoxCollider>().size = new Vector3(width, height, 0f);
            go.AddComponent<UIButton>().tweenTarget = go;
            return go;
        }

        /// <summary>
        /// A UIPlayTween that plays the object's own tweens.
        /// </summary>
        public static UIPlayTween PlayTween(GameObject go)
        {
            UIPlayTween play = go.AddComponent<UIPlayTween>();
            play.tweenTarget = go;
            return play;
        }

        /// <summary>
        /// Fades in over 0.3 s (and out, played back) with its own UIPlayTween, as the panels'
        /// backgrounds and boards do.
        /// </summary>
        public static void FadeIn(GameObject go)
        {
            Fade(go, 0f, 1f, 0.3f);
            PlayTween(go);
        }

        // The tweens below are switched off in the scene: only a UIPlayTween plays them.

        public static TweenPosition Move(GameObject go, Vector3 from, Vector3 to, float duration)
        {
            TweenPosition tween = Tween<TweenPosition>(go, duration);
            tween.from = from;
            tween.to = to;
            return tween;
        }

        public static TweenAlpha Fade(GameObject go, float from, float to, float duration)
        {
            TweenAlpha tween = Tween<TweenAlpha>(go, duration);
            tween.from = from;
            tween.to = to;
            return tween;
        }

        public static TweenScale Scale(GameObject go, Vector3 from, Vector3 to, float duration)
        {
            TweenScale tween = Tween<TweenScale>(go, duration);
            tween.from = from;
            tween.to = to;
            return tween;
        }

        public static TweenRotation Turn(GameObject go, Vector3 from, Vector3 to, float duration)
        {
            TweenRotation tween = Tween<TweenRotation>(go, duration);
            tween.from = from;
            tween.to = to;
            return tween;
        }

        static T Tween<T>(GameObject go, float duration) where T : UITweener
        {
            T tween = go.AddComponent<T>();
            tween.duration = duration;
            tween.enabled = false;
            return tween;
        }

        /// <summary>
        /// A scroll view: the UIPanel's clip area (centre x, y and size) stays put while the
        /// view's object moves.
        /// </summary>
        public static UIScrollView ScrollView(GameObject go, float clipX, float clipY, float width, float height)
        {
            go.AddComponent<UIPanel>().baseClipRegion = new Vector4(clipX, clipY, width, height);
            return go.AddComponent<UIScrollView>();
        }

        public static UIGrid Grid(GameObject go, UIGrid.Arrangement arrangement, float cellWidth, float cellHeight)
        {
            UIGrid grid = go.AddComponent<UIGrid>();
            grid.arrangement = arrangement;
            grid.cellWidth = cellWidth;
            grid.cellHeight = cellHeight;
            return grid;
        }

        /// <summary>
        /// A point of an AI route (its children, in order): a 4 m trigger box on the IsTrigger
        /// layer, which the cars' sensor rays do not see, with the marker mesh the point hides.
        /// </summary>
        public static GameObject WayPoint(GameObject route, Vector3 position)
        {
            GameObject go = Child(route, "WayPoint" + route.transform.childCount);
            go.layer = LayerMask.NameToLayer("IsTrigger");
            go.transform.position = position;
            go.AddComponent<MeshRenderer>();
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.size = new Vector3(4f, 4f, 4f);
            box.isTrigger = true;
            return go;
        }

        /// <summary>
        /// An AI car's body (a root on the AICar layer): its rigid body and box, and the children
        /// the AI scripts find by name (CenterOfMass, CenterOfTransform, Direction).
        /// </summary>
        public static GameObject CarBody(string name, float mass, Vector3 size, float centerOfMassY)
        {
            GameObject go = Root(name);
            go.layer = LayerMask.NameToLayer("AICar");
            go.AddComponent<Rigidbody>().mass = mass;
            go.AddComponent<BoxCollider>().size = size;
            Child(go, "CenterOfMass", 0f, centerOfMassY);
            Child(go, "CenterOfTransform");
            Child(go, "Direction");
            return go;
        }

        /// <summary>
        /// An AI car's drive on go: AICarEngine with four wheels (models turning inside pivots that
        /// steer them) at (+-wheel.x, wheel.y, +-wheel.z), AICarSensors' three rays from a pivot
        /// sensorAhead in front of the centre and sensorSide apart, and an AICarController on autoDriver.
        /// </summary>
        public static AICarController DrivenCar(GameObject go, Vector3 wheel, float radius, float sensorAhead, float sensorSide)
        {
            AICarEngine engine = go.AddComponent<AICarEngine>();
            string[] names = { "FL", "FR", "RL", "RR" };
            Transform[] wheels = new Transform[4];
            WheelCollider[] colliders = new WheelCollider[4];
            for (int i = 0; i < 4; i++)
            {
                Vector3 at = new Vector3(i % 2 == 0 ? -wheel.x : wheel.x, wheel.y, i < 2 ? wheel.z : -wheel.z);
                GameObject pivot = Child(go, "Wheel" + names[i]);
                pivot.transform.localPosition = at;
                wheels[i] = Child(pivot, "Model").transform;
                colliders[i] = Child(go, "Collider" + names[i]).AddComponent<WheelCollider>();
                colliders[i].transform.localPosition = at;
                colliders[i].radius = radius;
            }
            engine.wheelFL = wheels[0];
            engine.wheelFR = wheels[1];
            engine.wheelRL = wheels[2];
            engine.wheelRR = wheels[3];
            engine.wFL = colliders[0];
            engine.wFR = colliders[1];
            engine.wRL = colliders[2];
            engine.wRR = colliders[3];
            engine.otherWheel = new Transform[0];
            engine.otherWheelCollider = new WheelCollider[0];

            // Three rays from the bumper, turned toward the next point with their pivot.
            GameObject sensorPivot = Child(go, "Sensors", 0f, 0.5f);
            sensorPivot.transform.localPosition += new Vector3(0f, 0f, sensorAhead);
            AICarSensors sensors = go.AddComponent<AICarSensors>();
            sensors.sensor_Left = Child(sensorPivot, "SensorLeft", -sensorSide).transform;
            sensors.sensor_Center = Child(sensorPivot, "SensorCenter").transform;
            sensors.sensor_Right = Child(sensorPivot, "SensorRight", sensorSide).transform;

            AICarController car = go.AddComponent<AICarController>();
            car.aiCarMode = AICarController.AICarMode.autoDriver;
            car.sensorCenter = sensorPivot.transform;
            return car;
        }
    }
}
