using UnityEngine;

namespace Play
{
    /// <summary>
    /// Small scenes of the start program for the level objects and the test scripts that no level
    /// holds as such: "aicar" (an AI car on its route), "effects" (the elevator, dripping water and
    /// the small effect scripts), "testcube" (the terrain digging test) and "testui" (the lerp
    /// sliders). The level scenes hold the pedestrian, the dump trucks and the waypoint markers.
    /// </summary>
    public static class ObjectScenes
    {
        public static void Register()
        {
            EngineHost.Register("aicar", BuildAICar);
            EngineHost.Register("effects", BuildEffects);
            EngineHost.Register("testcube", BuildTestCube);
            EngineHost.Register("testui", BuildTestUI);
        }

        /// <summary>
        /// A car at the origin facing +z and its route "AI_WayPoints": straight ahead to a 1 s stop at
        /// 20 km/h, then a right bend, then on. The car finds the route by name at Awake, so it wakes after.
        /// </summary>
        static void BuildAICar()
        {
            GameObject route = SceneKit.Root("AI_WayPoints");
            AddWayPoint(route, new Vector3(0f, 0f, 30f), 1f, 20f);
            AddWayPoint(route, new Vector3(10f, 0f, 50f), 0f, 40f);
            AddWayPoint(route, new Vector3(10f, 0f, 80f), 0f, 30f);

            GameObject go = SceneKit.CarBody("AICar", 1200f, new Vector3(2f, 1.5f, 4.5f), -0.3f);

            // The box just ahead of the bumper that holds the car while something stays in it.
            GameObject cube = SceneKit.Child(go, "SensorCube", 0f, 0.5f);
            cube.transform.localPosition += new Vector3(0f, 0f, 4f);
            cube.AddComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 3f);
            cube.AddComponent<AICubeSensor>();

            SceneKit.DrivenCar(go, new Vector3(0.9f, -0.4f, 1.4f), 0.35f, 2.5f, 0.8f);
            go.AddComponent<AICarCollision>();

            SceneKit.Wake(route, go);
        }

        static void AddWayPoint(GameObject route, Vector3 position, float waitTime, float maxSpeed)
        {
            AIWayPoint point = SceneKit.WayPoint(route, position).AddComponent<AIWayPoint>();
            point.aiCarWaitTime = waitTime;
            point.aiCarMaxSpeed = maxSpeed;
        }

        /// <summary>
        /// The level props and effects: the elevator (its animation's events and the pause send
        /// it messages), the dripping water, a shaking body, the two-ring marker and its plane,
        /// the jointed arms, the parent that lifts its children, the axis trigger and the counting
        /// gold label.
        /// </summary>
        static void BuildEffects()
        {
            GameObject elevator = SceneKit.Root("Elevator");
            elevator.AddComponent<Animation>();
            elevtor lift = elevator.AddComponent<elevtor>();
            lift.beginAudio = SceneKit.Child(elevator, "BeginAudio").AddComponent<AudioSource>();
            lift.runAudio = SceneKit.Child(elevator, "RunAudio").AddComponent<AudioSource>();
            lift.runAudio.loop = true;
            lift.bangAudio = SceneKit.Child(elevator, "BangAudio").AddComponent<AudioSource>();

            GameObject water = SceneKit.Root("DroppingWater");
            water.AddComponent<ParticleSystem>();
            water.AddComponent<DroppingWater>();

            GameObject body = SceneKit.Root("ShakingBody");
            body.AddComponent<BodyShake>().enableShake = true;

            GameObject rings = SceneKit.Root("ATRings");
            ATAnimationTest ringTest = rings.AddComponent<ATAnimationTest>();
            ringTest.atTransform_1 = Ring(rings, "Ring1");
            ringTest.atTransform_2 = Ring(rings, "Ring2");

            GameObject plane = SceneKit.Root("ATPlane");
            plane.AddComponent<ATPlaneController>();
            GameObject target = SceneKit.Root("ATTarget");
            target.transform.position = new Vector3(5f, 0f, 5f);

            GameObject arms = SceneKit.Root("Arms");
            ArmsController armsController = arms.AddComponent<ArmsController>();
            armsController.arm1 = Arm(arms, "Arm1");
            armsController.arm2 = Arm(armsController.arm1, "Arm2");
            armsController.arm3 = Arm(armsController.arm2, "Arm3");
            armsController.arm1_angle = 300f;
            armsController.arm2_angle = 450f;
            armsController.arm3_angle = 600f;

            GameObject lifter = SceneKit.Root("TranTest");
            lifter.AddComponent<TranTest>();
            SceneKit.Child(lifter, "ItemA", 1f);
            SceneKit.Child(lifter, "ItemB", -1f, 2f);

            GameObject axis = SceneKit.Root("AxisHits");
            axis.AddComponent<BoxCollider>().isTrigger = true;
            axis.AddComponent<AxisHits>();

            GameObject gold = SceneKit.Root("GoldLabel");
            SceneKit.Label(gold, "0");
            gold.AddComponent<NumberChange>();

            SceneKit.Wake(elevator, water, body, rings, plane, target, arms, lifter, axis, gold);
        }

        // A ring of start scale 2 (so it pulses between 1 and 3) with its own material.
        static Transform Ring(GameObject parent, string name)
        {
            GameObject go = SceneKit.Child(parent, name);
            go.transform.localScale = new Vector3(2f, 2f, 2f);
            go.AddComponent<MeshRenderer>();
            return go.transform;
        }

        static GameObject Arm(GameObject parent, string name)
        {
            GameObject go = SceneKit.Child(parent, name, 0f, 1f);
            go.AddComponent<Rigidbody>();
            go.AddComponent<ConfigurableJoint>();
            return go;
        }

        /// <summary>
        /// A 100 x 100 terrain, 20 high, standing at half height (its collider's top at y 10), and
        /// the test cube 20 above its middle with the two debug buttons.
        /// </summary>
        static void BuildTestCube()
        {
            TerrainData data = new TerrainData();
            data.size = new Vector3(100f, 20f, 100f);
            data.heightmapResolution = 33;
            data.alphamapResolution = 32;
            data.alphamapLayers = 2;
            float[,] heights = new float[33, 33];
            for (int z = 0; z < 33; z++)
            {
                for (int x = 0; x < 33; x++)
                {
                    heights[z, x] = 0.5f;
                }
            }
            data.SetHeights(0, 0, heights);

            GameObject terrain = SceneKit.Root("Terrain");
            terrain.layer = LayerMask.NameToLayer("Terrain");
            terrain.AddComponent<Terrain>().terrainData = data;
            BoxCollider ground = terrain.AddComponent<BoxCollider>();
            ground.center = new Vector3(50f, 9.5f, 50f);
            ground.size = new Vector3(100f, 1f, 100f);
            terrain.AddComponent<TerrainTest1>();

            GameObject cube = SceneKit.Root("TestCube");
            cube.transform.position = new Vector3(50f, 30f, 50f);
            cube.AddComponent<TestCube>();

            SceneKit.Wake(terrain, cube);
        }

        static void BuildTestUI()
        {
            GameObject go = SceneKit.Root("TestUI");
            go.AddComponent<TestUI>();
            SceneKit.Wake(go);
        }
    }
}
