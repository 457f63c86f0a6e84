using System.Collections.Generic;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// Builds the level scenes "level01".."level16" and the trial scenes "level00mini" and
    /// "level00big" as their scene files held them: the ground and the water, the mode's excavator,
    /// the chase camera with its intro, the level's own objects (the waypoint markers of the
    /// move-to tasks, the dump truck of levels 5 and 6, the pool of level 14, the pedestrian of
    /// level 16), the task and reset managers, and the NGUI root with the on-screen controls,
    /// GameUI and its screens, and the gold shop. The game's lasting singletons (GameTask,
    /// SceneTime, GamePrestige, NGUI_Sound, HelpOnce...) keep themselves across loads
    /// (DontDestroyOnLoad), so they are made on first use, not held by every level.
    /// </summary>
    public static class LevelScene
    {
        static readonly string[] Names =
        {
            "level01", "level02", "level03", "level04", "level05", "level06", "level07", "level08",
            "level09", "level10", "level11", "level12", "level13", "level14", "level15", "level16",
            "level00mini", "level00big",
        };

        public static void Register()
        {
            foreach (string name in Names)
            {
                string scene = name;
                EngineHost.Register(scene, () => Build(scene));
            }
        }

        // Awake order: the world first (GameUI's Awake strips the animations of the "Static"
        // objects; the pedestrian finds her route and the camera at Awake), the UI last.
        static void Build(string scene)
        {
            // 1-based level number; 0 for the trial scenes.
            int level = scene.StartsWith("level00") ? 0 : int.Parse(scene.Substring(5));

            GameObject scenery = SceneKit.Root("Scenery");
            scenery.tag = "Static";
            scenery.AddComponent<Animation>();

            GameObject terrain = SceneKit.Root("Terrain");
            terrain.layer = LayerMask.NameToLayer("Terrain");
            terrain.AddComponent<BoxCollider>().size = new Vector3(400f, 1f, 400f);
            terrain.transform.position = new Vector3(0f, -0.5f, 0f);

            GameObject water = SceneKit.Root("Water");
            water.layer = LayerMask.NameToLayer("DynamicWaterPlaneCollider");
            BoxCollider waterCollider = water.AddComponent<BoxCollider>();
            waterCollider.size = new Vector3(40f, 1f, 40f);
            waterCollider.isTrigger = true;
            water.transform.position = new Vector3(0f, -1f, 60f);

            string excavatorName = "Excavator";
            if (scene == "level00mini")
            {
                excavatorName = "Excavator_Small";
            }
            else if (scene == "level00big")
            {
                excavatorName = "Excavator_Big";
            }
            GameObject excavator = BuildExcavator(excavatorName);

            GameObject followCamera = SceneKit.Root("FollowCamera");
            followCamera.tag = "MainCamera";
            followCamera.AddComponent<Camera>();
            followCamera.AddComponent<FollowCamera>();
            followCamera.AddComponent<WalkCircle>();

            GameObject managers = SceneKit.Root("GameManager");
            managers.AddComponent<GameManager>();
            GameObject resetPoint = SceneKit.Root("ResetPointManager");
            resetPoint.AddComponent<ResetPointManager>();

            List<GameObject> roots = new List<GameObject>
            {
                scenery, terrain, water, excavator, followCamera, managers, resetPoint,
            };
            BuildLevelObjects(level, roots);
            GameObject goldShop;
            roots.Add(BuildUI(out goldShop));
            SceneKit.Wake(roots.ToArray());
            // As in MainScene: the gold shop wakes with the scene, so MonoSingleton<GoldShop>
            // finds it, and is closed before the first frame until the buy prompt shows it.
            goldShop.SetActive(false);
            // The task hub keeps itself across loads; made here on the first level, as the cover
            // makes the other lasting singletons, so that the engine's messages can reach it.
            MonoSingleton<GameTask>.instance.name = "GameTask";
        }

        /// <summary>
        /// The excavator: the player's vehicle (layer Player) on a rigid body; FloorOffer marks the
        /// floor under its tracks; the body touching the water reports the crash; the bucket is
        /// what knocks things over.
        /// </summary>
        static GameObject BuildExcavator(string name)
        {
            GameObject go = SceneKit.Root(name);
            go.layer = LayerMask.NameToLayer("Player");
            go.transform.position = new Vector3(0f, 1f, 0f);
            go.AddComponent<Rigidbody>().mass = 20000f;
            SceneKit.Child(go, "FloorOffer", 0f, -1f);
            GameObject body = SceneKit.Child(go, "Body");
            body.AddComponent<BoxCollider>().size = new Vector3(3f, 2f, 5f);
            body.AddComponent<BodyTouchWater>();
            GameObject bucket = SceneKit.Child(go, "Bucket", 0f, 1f);
            bucket.transform.localPosition += new Vector3(0f, 0f, 6f);
            bucket.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1f, 1f);
            return go;
        }

        static readonly int[] s_moveToLevels = { 1, 3, 4, 7, 8, 10, 11, 12, 15 };

        static void BuildLevelObjects(int level, List<GameObject> roots)
        {
            switch (level)
            {
                case 5:
                    roots.Add(BuildTruck(false));
                    break;
                case 6:
                    roots.Add(BuildRoute(typeof(AIWayPoint), new Vector3(-10f, 0f, 20f), new Vector3(-10f, 0f, 60f), new Vector3(-40f, 0f, 90f)));
                    roots.Add(BuildTruck(true));
                    break;
                case 14:
                    roots.Add(BuildPool());
                    break;
                case 16:
                    roots.Add(BuildRoute(typeof(AIPersonWayPoint), new Vector3(10f, 0f, 20f), new Vector3(10f, 0f, 30f), new Vector3(0f, 0f, 30f)));
                    roots.Add(BuildPedestrian());
                    break;
            }
            // The levels whose objective is to drive to a point (TaskItemsConfig) show that point.
            if (System.Array.IndexOf(s_moveToLevels, level) >= 0)
            {
                BuildWaypointMarkers(roots);
            }
        }

        /// <summary>
        /// The waypoint-marker plug-in's system (bound to the excavator and the main camera by
        /// WayPointSystemSetting) and the level's marker, levelled and shown by Waypoints.
        /// </summary>
        static void BuildWaypointMarkers(List<GameObject> roots)
        {
            GameObject system = SceneKit.Root("Waypoint System");
            system.AddComponent<WaypointSystem>();
            system.AddComponent<WayPointSystemSetting>();
            GameObject go = SceneKit.Root("Waypoints");
            Waypoints waypoints = go.AddComponent<Waypoints>();
            GameObject marker = SceneKit.Child(go, "Waypoint0");
            marker.transform.position = new Vector3(20f, 3f, 40f);
            marker.AddComponent<Waypoint>();
            waypoints.m_waypoints = new GameObject[] { marker };
            roots.Add(system);
            roots.Add(go);
        }

        /// <summary>
        /// The route the level's AI car or pedestrian finds by name: "AI_WayPoints".
        /// </summary>
        static GameObject BuildRoute(System.Type pointType, params Vector3[] points)
        {
            GameObject route = SceneKit.Root("AI_WayPoints");
            foreach (Vector3 position in points)
            {
                Component point = SceneKit.WayPoint(route, position).AddComponent(pointType);
                if (point is AIPersonWayPoint)
                {
                    ((AIPersonWayPoint)point).speed = 1f;
                }
            }
            return route;
        }

        /// <summary>
        /// The dump truck whose bed the excavator fills (AITrunkCarriage, task row 0). Level 5's
        /// stands still (fixedDriver, no engine); level 6's waits braked on its route until full
        /// (isBegin off), then drives it.
        /// </summary>
        static GameObject BuildTruck(bool drives)
        {
            GameObject go = SceneKit.CarBody("Truck", 8000f, new Vector3(3f, 3f, 8f), -0.5f);
            go.transform.position = new Vector3(-10f, 1f, 12f);

            GameObject bed = SceneKit.Child(go, "Carriage", 0f, 1.5f);
            GameObject[] soil = new GameObject[3];
            for (int i = 0; i < soil.Length; i++)
            {
                soil[i] = SceneKit.Off(SceneKit.Child(bed, "Soil" + (i + 1), 0f, 0.2f * i));
            }

            AICarController car;
            if (drives)
            {
                car = SceneKit.DrivenCar(go, new Vector3(1.2f, -1f, 2.5f), 0.5f, 4.5f, 1f);
                car.GetComponent<AICarEngine>().maxSpeed = 20f;
                car.isBegin = false;
                car.b_isGoBack = false;
            }
            else
            {
                car = go.AddComponent<AICarController>();
                car.aiCarMode = AICarController.AICarMode.fixedDriver;
            }

            AITrunkCarriage carriage = go.AddComponent<AITrunkCarriage>();
            carriage.taskIndex = 0;
            carriage.soil_1 = soil[0].transform;
            carriage.soil_2 = soil[1].transform;
            carriage.soil_3 = soil[2].transform;
            return go;
        }

        /// <summary>
        /// Level 14's pool, a root object found as "/Pool": once the hidden source is found it
        /// rises along its "PoolRise" path.
        /// </summary>
        static GameObject BuildPool()
        {
            GameObject go = SceneKit.Root("Pool");
            go.transform.position = new Vector3(30f, -3f, 30f);
            go.AddComponent<Pool>();
            iTweenPath path = go.AddComponent<iTweenPath>();
            path.pathName = "PoolRise";
            path.nodes.Add(new Vector3(30f, -3f, 30f));
            path.nodes.Add(new Vector3(30f, -1.5f, 30f));
            path.nodes.Add(new Vector3(30f, 0f, 30f));
            return go;
        }

        /// <summary>
        /// Level 16's pedestrian (a root, layer AICar, which her route points answer) with her hat
        /// on her head: knocked off it falls free (MaoziCollider); "Show" is where the camera
        /// frames her.
        /// </summary>
        static GameObject BuildPedestrian()
        {
            GameObject go = SceneKit.Root("Girl");
            go.layer = LayerMask.NameToLayer("AICar");
            go.transform.position = new Vector3(10f, 0f, 10f);
            go.AddComponent<Animator>();
            go.AddComponent<Rigidbody>().isKinematic = true;
            go.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1.7f, 0.4f);
            SceneKit.Child(go, "Show", 0f, 1f);
            GameObject center = SceneKit.Child(go, "CenterOfTransform");
            GameObject direction = SceneKit.Child(go, "Direction");

            GameObject head = SceneKit.Child(go, "Head", 0f, 1.6f);
            GameObject hat = SceneKit.Child(head, "Maozi", 0f, 0.15f);
            Rigidbody hatBody = hat.AddComponent<Rigidbody>();
            hatBody.isKinematic = true;
            hatBody.useGravity = false;
            hat.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.2f, 0.4f);
            hat.AddComponent<MaoziCollider>();

            AIPersonController person = go.AddComponent<AIPersonController>();
            person.centerOfTransform = center.transform;
            person.directionMode = direction.transform;
            person.maozi = hat.transform;
            person.maxVelocity = 2f;
            return go;
        }

        // ---- NGUI ----

        static GameObject BuildUI(out GameObject goldShop)
        {
            // The in-game screens are laid out for a 768 high root (the HUD's top row at y 343,
            // the help's 768 high clip and collider).
            GameObject uiRoot = SceneKit.UIRoot(768);

            // The on-screen excavator controls: drive stick and arm stick.
            GameObject controllers = SceneKit.Child(uiRoot, "Controllers");
            controllers.AddComponent<Controllers>();
            SceneKit.Sprite(SceneKit.Child(controllers, "MoveStick", -420f, -200f), 200, 200);
            SceneKit.Sprite(SceneKit.Child(controllers, "DigStick", 420f, -200f), 200, 200);

            GameObject go = SceneKit.Child(uiRoot, "GameUI");
            GameUI gameUI = go.AddComponent<GameUI>();
            // The dimming background shared by the boards and result screens.
            gameUI.m_background = SceneKit.Child(go, "Background");
            SceneKit.Sprite(gameUI.m_background, 1363, 768);
            SceneKit.Fade(gameUI.m_background, 0f, 0.6f, 0.3f);
            SceneKit.PlayTween(gameUI.m_background);

            BuildMainUI(go);
            BuildTaskBoard(go);
            BuildHelp(go);
            BuildPause(go);
            BuildCollider(go);
            BuildFail(go);
            BuildFinish(go);
            BuildTrial(go);
            BuildBuyPrompt(go);
            BuildPrestige(go);
            goldShop = MainScene.BuildGoldShop(uiRoot);
            return uiRoot;
        }

        // A screen's panel object (its script) holds the manager the script switches on and off.
        static GameObject Panel(GameObject gameUI, string name, out GameObject mgr)
        {
            GameObject panel = SceneKit.Child(gameUI, name);
            mgr = SceneKit.Child(panel, "Mgr");
            return panel;
        }

        // A sprite that grows in when its UIPlayTween plays.
        static GameObject Popping(GameObject parent, string name, float x, float y, int width, int height, string sprite = "")
        {
            GameObject go = SceneKit.Child(parent, name, x, y);
            SceneKit.Sprite(go, width, height, sprite);
            SceneKit.Scale(go, new Vector3(0.01f, 0.01f, 1f), Vector3.one, 0.3f);
            SceneKit.PlayTween(go);
            return go;
        }

        static void BuildMainUI(GameObject gameUI)
        {
            GameObject mgr;
            GameUI_MainUI ui = Panel(gameUI, "MainUI", out mgr).AddComponent<GameUI_MainUI>();
            ui.m_mainUIMgr = mgr;
            // The buttons are placed from the board width by SetMainUIPage.
            ui.m_pause = SceneKit.Button(mgr, "Pause", 0f, 0f, 80, 80, "Pause");
            ui.m_taskBtn = SceneKit.Button(mgr, "Task", 0f, 0f, 80, 80, "Task");
            ui.m_helpBtn = SceneKit.Button(mgr, "Help", 0f, 0f, 80, 80, "Help");
            ui.m_modeBtn = SceneKit.Button(mgr, "Mode", 0f, 0f, 100, 100, "MoveCN");
            ui.m_cameraSwitch = SceneKit.Button(mgr, "CameraSwitch", 0f, 0f, 80, 80, "Camera");

            ui.m_timeMgr = SceneKit.Child(mgr, "Time");
            ui.m_timeIcon = SceneKit.Child(ui.m_timeMgr, "Icon", -60f, 0f);
            SceneKit.Sprite(ui.m_timeIcon, 40, 40, "Time");
            ui.m_timeLabel = SceneKit.Child(ui.m_timeMgr, "Label", 20f, 0f);
            SceneKit.Label(ui.m_timeLabel, "0:00");

            // The progress bar of the current task: 376 wide when full.
            ui.m_taskMgr = SceneKit.Child(mgr, "TaskProgress", 0f, 300f);
            ui.m_taskBg = SceneKit.Child(ui.m_taskMgr, "Bg");
            SceneKit.Sprite(ui.m_taskBg, 380, 24, "Mission-Progress-Bg");
            ui.m_taskFg = SceneKit.Child(ui.m_taskMgr, "Fg", -188f, 0f);
            SceneKit.Sprite(ui.m_taskFg, 0, 20, "Mission-Progress-Fg");
            ui.m_taskBoarder = SceneKit.Off(SceneKit.Child(ui.m_taskMgr, "Boarder"));
            SceneKit.Sprite(ui.m_taskBoarder, 384, 28, "Mission-Progress-Boarder");
            ui.m_taskTitle = SceneKit.Child(ui.m_taskMgr, "Title", -260f, 0f);
            SceneKit.Sprite(ui.m_taskTitle, 120, 24, "Mission-Progress-TitleCN");

            // "Task n completed!" drops in below the pause button.
            ui.m_taskPrompt = SceneKit.Child(mgr, "TaskPrompt");
            SceneKit.Label(ui.m_taskPrompt);
            SceneKit.Move(ui.m_taskPrompt, Vector3.zero, Vector3.zero, 0.3f);
            SceneKit.PlayTween(ui.m_taskPrompt);
        }

        static void BuildTaskBoard(GameObject gameUI)
        {
            GameObject mgr;
            GameObject panel = Panel(gameUI, "TaskBoard", out mgr);
            SceneKit.Off(mgr);
            // The row template: the objective and its percent.
            GameObject row = SceneKit.Off(SceneKit.Child(SceneKit.Child(panel, "Prefabs"), "TaskItem"));
            GameUI_TaskItem item = row.AddComponent<GameUI_TaskItem>();
            item.m_content = SceneKit.Child(row, "Content");
            SceneKit.Label(item.m_content).height = 40;
            item.m_percent = SceneKit.Child(row, "Percent", 560f, 0f);
            SceneKit.Label(item.m_percent);

            GameUI_TaskBoard board = panel.AddComponent<GameUI_TaskBoard>();
            board.m_taskBoardMgr = mgr;
            board.m_taskItemContentPrefab = row;
            board.m_taskBoardBackground = Popping(mgr, "Background", 0f, 0f, 760, 440, "Task_Window");
            board.m_taskTitle = SceneKit.Child(board.m_taskBoardBackground, "Title", 0f, 170f);
            SceneKit.Sprite(board.m_taskTitle, 200, 50, "Task_Window_TitleCN");
            board.m_taskBoardOK = SceneKit.Button(board.m_taskBoardBackground, "OK", 0f, -170f, 180, 70, "OK-CN");
        }

        static void BuildHelp(GameObject gameUI)
        {
            GameObject mgr;
            GameUI_Help help = Panel(gameUI, "Help", out mgr).AddComponent<GameUI_Help>();
            SceneKit.Off(mgr);
            help.m_helpMgr = mgr;
            help.m_bg = SceneKit.Child(mgr, "Bg");
            SceneKit.Sprite(help.m_bg, 1363, 768, "Help-Bg");
            help.m_bg.AddComponent<BoxCollider>();
            SceneKit.FadeIn(help.m_bg);

            // Three pages side by side in a clipped view, one board wide each.
            help.m_helpItem = SceneKit.Child(mgr, "ScrollView");
            SceneKit.ScrollView(help.m_helpItem, 0f, 0f, 1363f, 768f);
            help.m_grid = SceneKit.Child(help.m_helpItem, "Grid");
            SceneKit.Grid(help.m_grid, UIGrid.Arrangement.Horizontal, 1363f, 768f);
            help.m_grid.AddComponent<UICenterOnChild>();
            GameObject[] pages = new GameObject[6];
            for (int i = 0; i < 3; i++)
            {
                GameObject page = SceneKit.Child(help.m_grid, "Page" + (i + 1), 1363f * i, 0f);
                pages[2 * i] = SceneKit.Child(page, "CN");
                SceneKit.Sprite(pages[2 * i], 1000, 560, "Help" + (i + 1) + "-CN");
                pages[2 * i + 1] = SceneKit.Child(page, "EN");
                SceneKit.Sprite(pages[2 * i + 1], 1000, 560, "Help" + (i + 1) + "-EN");
            }
            help.m_page1_CN = pages[0];
            help.m_page1_EN = pages[1];
            help.m_page2_CN = pages[2];
            help.m_page2_EN = pages[3];
            help.m_page3_CN = pages[4];
            help.m_page3_EN = pages[5];

            GameObject dots = SceneKit.Child(mgr, "PageIndicate", 0f, -290f);
            help.m_pageIndicate1 = SceneKit.Child(dots, "1", -40f, 0f);
            help.m_pageIndicate2 = SceneKit.Child(dots, "2");
            help.m_pageIndicate3 = SceneKit.Child(dots, "3", 40f, 0f);
            SceneKit.Sprite(help.m_pageIndicate1, 20, 20, "page-on");
            SceneKit.Sprite(help.m_pageIndicate2, 20, 20, "page-off");
            SceneKit.Sprite(help.m_pageIndicate3, 20, 20, "page-off");

            help.m_return = SceneKit.Button(mgr, "Return", 0f, -343f, 120, 80, "Task-BackCN");
        }

        static void BuildPause(GameObject gameUI)
        {
            GameObject mgr;
            GameUI_Pause pause = Panel(gameUI, "Pause", out mgr).AddComponent<GameUI_Pause>();
            pause.m_pauseMgr = mgr;
            pause.m_pauseTitle = Popping(mgr, "Title", 0f, 150f, 300, 90, "Pause-CN");
            pause.m_pauseContinueBtn = SceneKit.Button(mgr, "Continue", 0f, 20f, 260, 80, "Continue-CN");
            pause.m_pauseAgainBtn = SceneKit.Button(mgr, "Again", 0f, -80f, 260, 80, "OnceMore-CN");
            pause.m_pauseMainBtn = SceneKit.Button(mgr, "Main", 0f, -180f, 260, 80, "Return-Main-CN");
        }

        static void BuildCollider(GameObject gameUI)
        {
            GameObject mgr;
            GameUI_Collider crash = Panel(gameUI, "Collider", out mgr).AddComponent<GameUI_Collider>();
            SceneKit.Off(mgr);
            crash.m_colliderMgr = mgr;
            crash.m_bg = Popping(mgr, "Bg", 0f, 0f, 600, 400, "Collider-Bg");
            crash.m_title = SceneKit.Child(crash.m_bg, "Title", 0f, 140f);
            SceneKit.Sprite(crash.m_title, 300, 60, "Collider-Title-CN");
            // The countdown bar shrinks from 365 wide over 10 s.
            crash.m_slider = SceneKit.Child(crash.m_bg, "Slider", -182f, 30f);
            SceneKit.Sprite(crash.m_slider, 365, 30, "Collider-Slider");
            crash.m_continue = SceneKit.Button(crash.m_bg, "Continue", -120f, -110f, 200, 80, "Continue-Pay-CN");
            crash.m_exit = SceneKit.Button(crash.m_bg, "Exit", 120f, -110f, 200, 80, "Exit-Pay-CN");
        }

        static void BuildFail(GameObject gameUI)
        {
            GameObject mgr;
            GameUI_Fail fail = Panel(gameUI, "Fail", out mgr).AddComponent<GameUI_Fail>();
            SceneKit.Off(mgr);
            fail.m_failMgr = mgr;
            fail.m_title = Popping(mgr, "Title", 0f, 120f, 400, 120, "GameOver-Title-CN");
            fail.m_yes = SceneKit.Button(mgr, "Yes", -120f, -80f, 200, 80, "Yes-CN");
            fail.m_no = SceneKit.Button(mgr, "No", 120f, -80f, 200, 80, "Exit-CN");
            // Placed from the right edge by SetBtnPos.
            fail.m_share = SceneKit.Button(mgr, "Share", 0f, -300f, 80, 80, "Share");
            fail.m_comment = SceneKit.Button(mgr, "Comment", 0f, -300f, 80, 80, "Comment");
        }

        static void BuildFinish(GameObject gameUI)
        {
            GameObject mgr;
            GameUI_Finish finish = Panel(gameUI, "Finish", out mgr).AddComponent<GameUI_Finish>();
            finish.m_finishMgr = mgr;
            finish.m_finishTitle = Popping(mgr, "Title", 0f, 230f, 400, 100, "Over-CN");

            // Five star slots, each an upper star and the lower one that lands on it.
            finish.m_finishStars = SceneKit.Child(mgr, "Stars", 0f, 100f);
            GameObject[] stars = new GameObject[10];
            for (int i = 0; i < 5; i++)
            {
                stars[2 * i] = Popping(finish.m_finishStars, "Star" + i, -200f + 100f * i, 0f, 90, 90, "Task-StarOff");
                stars[2 * i + 1] = Popping(finish.m_finishStars, "Star" + i + i, -200f + 100f * i, 0f, 90, 90, "Task-StarOff");
            }
            finish.m_finishStar0 = stars[0];
            finish.m_finishStar00 = stars[1];
            finish.m_finishStar1 = stars[2];
            finish.m_finishStar11 = stars[3];
            finish.m_finishStar2 = stars[4];
            finish.m_finishStar22 = stars[5];
            finish.m_finishStar3 = stars[6];
            finish.m_finishStar33 = stars[7];
            finish.m_finishStar4 = stars[8];
            finish.m_finishStar44 = stars[9];

            finish.m_timeMgr = SceneKit.Child(mgr, "Time", -100f, -20f);
            finish.m_timeIcon = SceneKit.Child(finish.m_timeMgr, "Icon", -60f, 0f);
            SceneKit.Sprite(finish.m_timeIcon, 40, 40, "Time");
            finish.m_timeLabel = SceneKit.Child(finish.m_timeMgr, "Label", 20f, 0f);
            SceneKit.Label(finish.m_timeLabel, "0:00");
            GameObject gold = SceneKit.Child(mgr, "Gold", 150f, -20f);
            SceneKit.Sprite(gold, 40, 40, "Gold");
            finish.m_goldLabel = SceneKit.Child(gold, "Label", 60f, 0f);
            SceneKit.Label(finish.m_goldLabel, "0");
            finish.m_finishScoreLabel = SceneKit.Child(mgr, "Score", 0f, -80f);
            SceneKit.Label(finish.m_finishScoreLabel);

            // Placed from the board edges by SetBtnPos.
            finish.m_finishOK = SceneKit.Button(mgr, "OK", 0f, -250f, 180, 80, "OK-CN");
            finish.m_finishAgain = SceneKit.Button(mgr, "Again", 0f, -250f, 180, 80, "GameResult-AgainCN");
            finish.m_finishNext = SceneKit.Button(mgr, "Next", 0f, -250f, 180, 80, "GameResult-NextCN");
            finish.m_share = SceneKit.Button(mgr, "Share", 0f, -250f, 80, 80, "Share");
            finish.m_comment = SceneKit.Button(mgr, "Comment", 0f, -250f, 80, 80, "Comment");
        }

        static void BuildTrial(GameObject gameUI)
        {
            GameObject mgr;
            GameUI_Trial trial = Panel(gameUI, "Trial", out mgr).AddComponent<GameUI_Trial>();
            SceneKit.Off(mgr);
            trial.m_trialMgr = mgr;
            trial.m_bg = SceneKit.Child(mgr, "Bg");
            SceneKit.Sprite(trial.m_bg, 600, 400, "trial-bg");
            SceneKit.FadeIn(trial.m_bg);
            trial.m_title = SceneKit.Child(trial.m_bg, "Title", 0f, 140f);
            SceneKit.Sprite(trial.m_title, 300, 60, "trial-title-CN");
            trial.m_money = SceneKit.Child(trial.m_bg, "Money", 0f, 30f);
            SceneKit.Sprite(trial.m_money, 300, 60, "trial-money-CN");
            trial.m_unlock = SceneKit.Button(trial.m_bg, "Unlock", -120f, -110f, 200, 80, "unlock-CN");
            trial.m_exit = SceneKit.Button(trial.m_bg, "Exit", 120f, -110f, 200, 80, "Cancel-CN");
        }

        static void BuildBuyPrompt(GameObject gameUI)
        {
            GameObject mgr;
            GameUI_BuyPrompt prompt = Panel(gameUI, "BuyPrompt", out mgr).AddComponent<GameUI_BuyPrompt>();
            SceneKit.Off(mgr);
            prompt.m_mgr = mgr;
            prompt.m_bg = SceneKit.Child(mgr, "Bg");
            SceneKit.Sprite(prompt.m_bg, 1363, 768);
            prompt.m_content = SceneKit.Child(mgr, "Content", 0f, 40f);
            SceneKit.Label(prompt.m_content, "金币不足，是否购买金币？");
            prompt.m_buy = SceneKit.Button(mgr, "Buy", -120f, -110f, 180, 70, "Buy-CN");
            prompt.m_cancel = SceneKit.Button(mgr, "Cancel", 120f, -110f, 180, 70, "Cancel-CN");
        }

        static void BuildPrestige(GameObject gameUI)
        {
            GameObject mgr;
            GameUI_Prestige prestige = Panel(gameUI, "Prestige", out mgr).AddComponent<GameUI_Prestige>();
            prestige.m_prestigeMgr = mgr;
            prestige.m_prestigeBackground = SceneKit.Child(mgr, "Background", 0f, 200f);
            SceneKit.Sprite(prestige.m_prestigeBackground, 1363, 100, "Prestige-Bg");
            prestige.m_prestigeSeal = SceneKit.Child(prestige.m_prestigeBackground, "Seal");
            SceneKit.Sprite(prestige.m_prestigeSeal, 80, 80, "Prestige-Seal");
            prestige.m_prestigeContent = SceneKit.Child(prestige.m_prestigeBackground, "Content");
            SceneKit.Label(prestige.m_prestigeContent);
            prestige.m_prestigeScore = SceneKit.Child(prestige.m_prestigeBackground, "Score");
            SceneKit.Label(prestige.m_prestigeScore);
        }
    }
}
