using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The level objects and test scenes: the AI car, the pedestrian, the waypoint
    /// markers, the effect scripts, the test scenes and the payment callbacks, in the scenes of
    /// the start program; the engine's part (wheel rpm, velocity, triggers) is set as the engine
    /// would.
    /// </summary>
    public class ObjectTests : System.IDisposable
    {
        public void Dispose()
        {
            TestGame.End();
        }

        // A fresh start into that scene.
        static void Load(string scene)
        {
            TestGame.Fresh();
            EngineHost.Load(scene);
        }

        static T Get<T>(string path) where T : Component
        {
            return GameObject.Find(path).GetComponent<T>();
        }

        static void Near(float expected, float actual, float tolerance = 0.01f)
        {
            Assert.InRange(actual, expected - tolerance, expected + tolerance);
        }

        static void Enter(GameObject car, string point)
        {
            EngineHost.Trigger("OnTriggerEnter", car, GameObject.Find("AI_WayPoints/" + point).collider);
        }

        static bool Braked(AICarEngine engine)
        {
            return engine.wRL.brakeTorque == engine.brakeMax && engine.wRR.brakeTorque == engine.brakeMax && engine.wRL.motorTorque == 0f;
        }

        // ---- AI car ----

        [Fact]
        public void AICarDrivesItsRouteTakingEachPointsOrders()
        {
            Load("aicar");
            GameObject car = GameObject.Find("AICar");
            AICarEngine engine = car.GetComponent<AICarEngine>();
            EngineHost.Step();
            // The first point is straight ahead: no steering, full power on the rear wheels; the
            // route's markers are hidden.
            Assert.Equal(0f, engine.wFL.steerAngle);
            Assert.Equal(300f, engine.wRL.motorTorque);
            Assert.Equal(300f, engine.wRR.motorTorque);
            Assert.Equal(0f, engine.wRL.brakeTorque);
            Assert.False(Get<MeshRenderer>("AI_WayPoints/WayPoint0").enabled);
            // 200 rpm on 0.35 m wheels is 26 km/h, under the 50 km/h cap.
            engine.wRL.rpm = 200f;
            EngineHost.Step();
            Assert.Equal(300f, engine.wRL.motorTorque);

            // The first point's trigger: next point, 20 km/h, a 1 s stop.
            car.transform.position = new Vector3(0f, 0f, 30f);
            Enter(car, "WayPoint0");
            EngineHost.Run(0.9f);
            Assert.True(Braked(engine));
            // Then 26 km/h is over the new cap: motor off, a light brake.
            EngineHost.Run(0.2f);
            Assert.Equal(engine.brakeMax * 0.1f, engine.wRL.brakeTorque);
            Assert.Equal(0f, engine.wRL.motorTorque);
            engine.wRL.rpm = 0f;
            EngineHost.Step();
            Assert.Equal(300f, engine.wRL.motorTorque);
            // The next point lies 26.6 degrees to the right: steered in proportion to 33.
            float bend = Mathf.Atan2(10f, 20f) * Mathf.Rad2Deg;
            Near(bend / 33f, engine.SteerInput);
            Near(bend, engine.wFR.steerAngle);
            Near(bend, GameObject.Find("AICar/WheelFL").transform.localEulerAngles.y);

            // Past the last point a car that does not go back stops, then is removed.
            car.GetComponent<AICarController>().b_isGoBack = false;
            car.transform.position = new Vector3(10f, 0f, 80f);
            car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 5f);
            Enter(car, "WayPoint2");
            EngineHost.Step();
            Assert.True(Braked(engine));
            Assert.True(car != null);
            car.GetComponent<Rigidbody>().velocity = Vector3.zero;
            EngineHost.Step();
            Assert.True(car == null);
        }

        [Fact]
        public void AICarSteeringClampsAtFullLock()
        {
            Load("aicar");
            GameObject car = GameObject.Find("AICar");
            AICarEngine engine = car.GetComponent<AICarEngine>();
            // Facing +x, the first point lies 90 degrees to the left: past steerMax.
            car.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            EngineHost.Step();
            Assert.Equal(-1f, engine.SteerInput);
            Near(-33f, engine.wFL.steerAngle);
            car.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
            EngineHost.Step();
            Assert.Equal(1f, engine.SteerInput);
        }

        [Fact]
        public void AICarBrakesForNearSolidObstaclesAndWhatStaysInItsCube()
        {
            Load("aicar");
            AICarEngine engine = Get<AICarEngine>("AICar");
            GameObject cube = GameObject.Find("AICar/SensorCube");
            EngineHost.Step();

            // A box 3.5 ahead of the bumper stops it; 10.5 ahead (in ray range) does not.
            GameObject wall = new GameObject("Wall");
            wall.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
            wall.transform.position = new Vector3(0f, 0.5f, 7f);
            EngineHost.Step();
            Assert.True(Braked(engine));
            wall.transform.position = new Vector3(0f, 0.5f, 14f);
            EngineHost.Step();
            Assert.False(Braked(engine));
            // A trigger box is no obstacle.
            wall.transform.position = new Vector3(0f, 0.5f, 7f);
            wall.collider.isTrigger = true;
            EngineHost.Step();
            Assert.False(Braked(engine));

            // Something (a player-layer body) staying in the cube holds the car until it leaves.
            GameObject passer = new GameObject("Passer");
            passer.layer = LayerMask.NameToLayer("Player");
            Collider body = passer.AddComponent<BoxCollider>();
            EngineHost.Trigger("OnTriggerStay", cube, body);
            EngineHost.Step();
            Assert.True(Braked(engine));
            EngineHost.Trigger("OnTriggerExit", cube, body);
            EngineHost.Step();
            Assert.False(Braked(engine));
            // Ground and Default-layer things are ignored.
            EngineHost.Trigger("OnTriggerStay", cube, wall.collider);
            EngineHost.Step();
            Assert.False(Braked(engine));
        }

        [Fact]
        public void AICarGoesBackToTheStartAfterGoBackTimeOrLoops()
        {
            Load("aicar");
            GameObject car = GameObject.Find("AICar");
            AICarEngine engine = car.GetComponent<AICarEngine>();
            EngineHost.Step();
            car.transform.position = new Vector3(10f, 0f, 80f);
            car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 5f);
            Enter(car, "WayPoint2");
            EngineHost.Step();
            Assert.True(Braked(engine));
            // Stopped: it waits goBackTime (5 s) braked where it is.
            car.GetComponent<Rigidbody>().velocity = Vector3.zero;
            EngineHost.Run(4.9f);
            Assert.True(Braked(engine));
            Assert.Equal(new Vector3(10f, 0f, 80f), car.transform.position);
            // Then it stands on the first point facing the second and drives to it.
            EngineHost.Run(0.2f);
            Assert.Equal(new Vector3(0f, 0f, 30f), car.transform.position);
            Vector3 heading = new Vector3(10f, 0f, 20f).normalized;
            Near(heading.x, car.transform.forward.x);
            Near(heading.z, car.transform.forward.z);
            Assert.Equal(300f, engine.wRL.motorTorque);
            Near(0f, engine.SteerInput);

            // A looping car heads for the first point again, still moving.
            car.GetComponent<AICarController>().b_isLoop = true;
            car.transform.position = new Vector3(10f, 0f, 80f);
            car.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, -5f);
            Enter(car, "WayPoint2");
            EngineHost.Step();
            Assert.Equal(300f, engine.wRL.motorTorque);
            Near(Mathf.Atan2(10f, 50f) * Mathf.Rad2Deg / 33f, engine.SteerInput);
        }

        [Fact]
        public void TruckBedShowsSoilStagesAndLeavesWhenFull()
        {
            Load("level06");
            EngineHost.Step();
            GameObject truck = GameObject.Find("Truck");
            AITrunkCarriage bed = truck.GetComponent<AITrunkCarriage>();
            AICarEngine engine = truck.GetComponent<AICarEngine>();
            GameObject[] soil = { bed.soil_1.gameObject, bed.soil_2.gameObject, bed.soil_3.gameObject };
            Assert.True(Braked(engine));
            float[] loads = { 199f, 1f, 499f, 1f };
            int[] stage = { 0, 1, 1, 2 };
            for (int i = 0; i < loads.Length; i++)
            {
                bed.AddSoil(loads[i]);
                for (int s = 0; s < 3; s++)
                {
                    Assert.Equal(s == stage[i], soil[s].activeSelf);
                }
            }
            EngineHost.Step();
            Assert.True(Braked(engine));
            // Full (1000): the task row reads 100% and the truck drives off.
            bed.AddSoil(300f);
            EngineHost.Step();
            Assert.False(Braked(engine));
            Assert.Equal(300f, engine.wRL.motorTorque);
            Assert.True(soil[2].activeSelf);
            GameObject row = (GameObject)MonoSingleton<GameUI_TaskBoard>.instance.m_arrTaskItem[0];
            Assert.Equal("(100%)", row.GetComponent<GameUI_TaskItem>().m_percent.GetComponent<UILabel>().text);
        }

        // ---- pedestrian and markers (level scenes) ----

        [Fact]
        public void PedestrianWalksHerRouteAndStopsPastTheLast()
        {
            Load("level16");
            GameObject girl = GameObject.Find("Girl");
            Animator animator = girl.GetComponent<Animator>();
            EngineHost.Step();
            Near(1f, animator.GetFloat("Speed"));
            Near(0f, animator.GetFloat("Direction"));
            // At the second point, turned 67.5 degrees left; the third lies at 90 degrees left:
            // 22.5 degrees to go is half of full turn (45).
            girl.transform.position = new Vector3(10f, 0f, 30f);
            girl.transform.rotation = Quaternion.Euler(0f, -67.5f, 0f);
            EngineHost.Trigger("OnTriggerEnter", GameObject.Find("AI_WayPoints/WayPoint1"), girl.collider);
            EngineHost.Step();
            Near(-0.5f, animator.GetFloat("Direction"));
            // Past the last point she stands, turned as that point is.
            EngineHost.Trigger("OnTriggerEnter", GameObject.Find("AI_WayPoints/WayPoint2"), girl.collider);
            EngineHost.Step();
            Assert.Equal(0f, animator.GetFloat("Speed"));
            Assert.Equal(GameObject.Find("AI_WayPoints/WayPoint2").transform.rotation, girl.transform.rotation);
        }

        [Fact]
        public void WaypointMarkersSitOnTheExcavatorsFloorAndShowAfterTheIntro()
        {
            Load("level01");
            EngineHost.Step();
            Transform marker = GameObject.Find("Waypoints/Waypoint0").transform;
            Assert.Equal(GameObject.Find("Excavator/FloorOffer").transform.position.y, marker.position.y);
            WaypointSystem system = Get<WaypointSystem>("Waypoint System");
            Assert.Same(GameObject.Find("Excavator"), system.Player);
            Assert.Same(Camera.main, system.Camera);
            Assert.NotNull(system.Camera);
            float walk = Get<WalkCircle>("FollowCamera").m_walkTime;
            EngineHost.Run(walk - 0.1f);
            Assert.Equal(Waypoint.Display.None, marker.GetComponent<Waypoint>().DisplayStyle);
            EngineHost.Run(0.2f);
            Assert.Equal(Waypoint.Display.Normal, marker.GetComponent<Waypoint>().DisplayStyle);
        }

        // ---- effects and small scripts ----

        [Fact]
        public void ElevatorAndDroppingWaterAnswerTheirMessages()
        {
            Load("effects");
            EngineHost.Step();
            GameObject go = GameObject.Find("Elevator");
            elevtor lift = go.GetComponent<elevtor>();
            go.SendMessage("StartElevtor");
            go.SendMessage("OnBegin");
            go.SendMessage("OnMove");
            Assert.True(go.GetComponent<Animation>().isPlaying && lift.beginAudio.isPlaying && lift.runAudio.isPlaying);
            go.SendMessage("PauseElevtor");
            Assert.False(lift.runAudio.isPlaying);
            go.SendMessage("ResumeElevtor");
            Assert.True(lift.runAudio.isPlaying);
            go.SendMessage("OnStop");
            Assert.True(lift.bangAudio.isPlaying);
            Assert.False(lift.runAudio.isPlaying);
            go.SendMessage("StopElevtor");
            Assert.False(go.GetComponent<Animation>().isPlaying);

            GameObject water = GameObject.Find("DroppingWater");
            water.SendMessage("PlayDroppingWater");
            Assert.True(water.GetComponent<ParticleSystem>().isPlaying);
            water.SendMessage("StopDroppingWater");
            Assert.False(water.GetComponent<ParticleSystem>().isPlaying);
        }

        [Fact]
        public void SmallEffectScriptsMoveTheirObjects()
        {
            Load("effects");
            EngineHost.Step();
            // The body shakes 0.01 down-left and back.
            Near(-0.01f, GameObject.Find("ShakingBody").transform.position.y, 1e-4f);
            EngineHost.Step();
            Near(0f, GameObject.Find("ShakingBody").transform.position.y, 1e-4f);
            // The children are lifted 10 along the parent's up, once.
            Assert.Equal(new Vector3(1f, 10f, 0f), GameObject.Find("TranTest/ItemA").transform.position);
            // The joints' X limits are a tenth of the arm angles.
            Assert.Equal(30f, Get<ConfigurableJoint>("Arms/Arm1").lowAngularXLimit.limit);
            Assert.Equal(45f, Get<ConfigurableJoint>("Arms/Arm1/Arm2").highAngularXLimit.limit);
            Assert.Equal(60f, Get<ConfigurableJoint>("Arms/Arm1/Arm2/Arm3").highAngularXLimit.limit);

            // The plane turns to its target.
            Transform plane = GameObject.Find("ATPlane").transform;
            plane.GetComponent<ATPlaneController>().LookAtTarget(GameObject.Find("ATTarget").transform);
            Near(Mathf.Sqrt(0.5f), plane.forward.x);
            Near(Mathf.Sqrt(0.5f), plane.forward.z);

            // The axis trigger holds its flag while something stays in it.
            GameObject axis = GameObject.Find("AxisHits");
            Collider probe = new GameObject("Probe").AddComponent<BoxCollider>();
            EngineHost.Trigger("OnTriggerStay", axis, probe);
            Assert.True(AxisHits.isTrigged);
            EngineHost.Trigger("OnTriggerExit", axis, probe);
            Assert.False(AxisHits.isTrigged);

            // The rings grow 0.2 a second from 1 and 2 up to 3 and fade 0.4 a second to 0.2;
            // at 3 a ring starts again at 1, opaque: the second one first, after 5 s.
            Transform ring1 = GameObject.Find("ATRings/Ring1").transform, ring2 = GameObject.Find("ATRings/Ring2").transform;
            Near(2.008f, ring2.localScale.x, 1e-3f);
            Near(0.4f - 0.016f, ring2.GetComponent<MeshRenderer>().material.color.a, 1e-3f);
            EngineHost.Run(5.1f);
            Near(2.028f, ring1.localScale.x, 1e-3f);
            Near(0.2f, ring1.GetComponent<MeshRenderer>().material.color.a, 1e-3f);
            Assert.InRange(ring2.localScale.x, 1f, 1.03f);
            Assert.InRange(ring2.GetComponent<MeshRenderer>().material.color.a, 0.9f, 1f);
        }

        [Fact]
        public void GoldLabelCountsToItsTargetAt100ASecond()
        {
            Load("effects");
            NumberChange counter = Get<NumberChange>("GoldLabel");
            counter.m_goldNumEnd = 250f;
            EngineHost.Run(1f);
            Assert.Equal("100", counter.m_label.text);
            EngineHost.Run(2f);
            Assert.Equal("250", counter.m_label.text);
            counter.m_goldNumEnd = 200f;
            EngineHost.Run(1f);
            Assert.Equal("200", counter.m_label.text);
        }

        [Fact]
        public void LoadingScreenScalesToTheBackgroundWidth()
        {
            TestGame.Fresh();
            EngineHost.SetScreen(1280, 640);
            global::LoadingScene.curScene = "testui";
            EngineHost.Load("LoadingScene");
            EngineHost.Step();
            Assert.Equal(1280, Get<UISprite>("UI Root/Loading/Background").width);
            Vector4 clip = Get<UIPanel>("UI Root/Loading/LoadingLight").baseClipRegion;
            Assert.Equal(1280f, clip.z);
            TweenPosition sweep = Get<TweenPosition>("UI Root/Loading/LoadingLight/Light");
            Assert.Equal(-640f, sweep.from.x);
            Assert.Equal(640f, sweep.to.x);
            // The spinner turns rotateSpeed degrees every physics step.
            Near(354f, GameObject.Find("UI Root/Loading/LoadingSp").transform.localEulerAngles.z, 0.1f);
        }

        [Fact]
        public void LevelStartStripsAnimationsFromStaticObjects()
        {
            Load("level01");
            Assert.NotNull(GameObject.Find("Scenery").GetComponent<Animation>());
            EngineHost.Step();
            Assert.True(GameObject.Find("Scenery").GetComponent<Animation>() == null);
        }

        // ---- test scenes ----

        [Fact]
        public void TestCubeButtonsPaintAndDigTheTerrainBelow()
        {
            Load("testcube");
            EngineHost.Step();
            TerrainData data = Terrain.activeTerrain.terrainData;
            // Middle of the 32 x 32 alphamap and of the 33 x 33 heightmap, under the cube.
            EngineHost.ClickGUI(new Vector2(150f, 125f));
            EngineHost.Step();
            Assert.Equal(1f, data.GetAlphamaps(16, 16, 1, 1)[0, 0, 1]);
            Assert.Equal(1f, data.GetAlphamaps(0, 0, 1, 1)[0, 0, 0]);
            Assert.Equal(0.5f, data.GetHeights(16, 16, 1, 1)[0, 0]);
            EngineHost.ClickGUI(new Vector2(150f, 225f));
            EngineHost.Step();
            Assert.Equal(0.5f - 1f / 20f, data.GetHeights(16, 16, 1, 1)[0, 0], 4);
            Assert.Equal(0.5f, data.GetHeights(0, 0, 1, 1)[0, 0]);
        }

        [Fact]
        public void TestUISlidersSendTheirGroupsValue()
        {
            Load("testui");
            EngineHost.Step();
            EngineHost.SetSlider(1, 0.25f);
            EngineHost.Step();
            Assert.Contains("LerpByGroup group 2 -> 0.25", EngineHost.Logs);
            Assert.Single(EngineHost.Logs, l => l.StartsWith("LerpByGroup"));
        }

        // ---- payment ----

        [Fact]
        public void PaymentCallbacksCreditGoldAndShowTheUserID()
        {
            Load(GameScene.m_mainScene);
            EngineHost.Step();
            GameObject pay = GameObject.Find("PayManager");
            int gold = MonoSingleton<GoldNum>.instance.GetGoldNum();

            // The native side calls back by message: pack 1 is 6000 gold for 6.
            pay.SendMessage("payScuccess_callback_android", "1");
            Assert.Equal(gold + 6000, MonoSingleton<GoldNum>.instance.GetGoldNum());
            Assert.Equal(gold + 6000, EncryptPref.GetInt("GoldNum", 0));
            Assert.Contains("UMeng pay cash 6 source 0 coin 6000", EngineHost.Logs);
            pay.SendMessage("payScuccess_callback", 6);
            Assert.Equal(gold + 6000, MonoSingleton<GoldNum>.instance.GetGoldNum());

            pay.SendMessage("initsuccess_callback", "0");
            Assert.False(Get<UILabel>("UI Root/Cover/UserID").enabled);
            pay.SendMessage("initsuccess_callback", "88001");
            Assert.Equal("88001", PlayerPrefs.GetString("UserID"));
            Assert.Equal("用户ID:88001", Get<UILabel>("UI Root/Cover/UserID").text);
            Assert.True(Get<UILabel>("UI Root/Cover/UserID").enabled);

            // The iOS store is asked and answers unpaid.
            InAppPurchase.instance.BuyIndex(2);
            EngineHost.Run(1f);
            Assert.Contains(EngineHost.Logs, l => l.Contains("buyProduct com.dratetro.lanlevex.GodBlade.RMB30"));
            Assert.Equal(gold + 6000, MonoSingleton<GoldNum>.instance.GetGoldNum());

            // The quality setter inits analytics and billing on every load.
            TestGame.ResetStatics();
            EngineHost.Load(GameScene.m_mainScene);
            Assert.Equal(2, EngineHost.Logs.FindAll(l => l == "UMeng init").Count);
            Assert.Same(pay, GameObject.Find("PayManager"));
        }
    }
}
