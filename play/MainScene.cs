using UnityEngine;

namespace Play
{
    /// <summary>
    /// Builds "MainScene" as its scene file held it: the NGUI root with the cover, level-select
    /// (task), garage, prestige and gold-shop panels, their prefab templates (switched off), the
    /// garage's 3D camera and the cover's excavator models. Art is blank: sprite names are given
    /// only where the code reads them back; widget sizes are those the layout code reads.
    /// </summary>
    public static class MainScene
    {
        // The start order matters and follows the hierarchy: the task panel starts before the
        // cover (it reads NGUI_PanelManager.m_isFirstLogin, which the cover's Start clears), the
        // prestige panel after it (it places its back button with the cover's background width).
        public static void Build()
        {
            GameObject uiRoot = SceneKit.UIRoot(640);

            GameObject camera3D = SceneKit.Root("Camera3D");
            GameObject models = SceneKit.Root("Excavators");

            BuildTask(uiRoot);
            BuildCover(uiRoot, models);
            BuildGarage(uiRoot, camera3D);
            BuildPrestige(uiRoot);
            GameObject goldShop = BuildGoldShop(uiRoot);

            GameObject quality = SceneKit.Root("XQQualitySetting");
            quality.AddComponent<XQQualitySetting>();

            SceneKit.Wake(camera3D, models, uiRoot, quality);
            // The gold shop wakes with the scene, so MonoSingleton<GoldShop>.instance finds it
            // (FindObjectOfType sees active objects only), and is closed before the first frame;
            // it starts when a gold button first shows it.
            goldShop.SetActive(false);
        }

        static void BuildCover(GameObject uiRoot, GameObject models)
        {
            GameObject go = SceneKit.Child(uiRoot, "Cover");
            NGUI_CoverPanel cover = go.AddComponent<NGUI_CoverPanel>();

            GameObject background = SceneKit.Child(go, "Background");
            SceneKit.Sprite(background, 1136, 640);
            cover.m_background = background;

            // The logo slides in from off the left edge (from.x is set from the screen width).
            cover.m_logo = SceneKit.Child(go, "Logo", -200f, 150f);
            SceneKit.Sprite(cover.m_logo, 600, 200);
            SceneKit.Move(cover.m_logo, new Vector3(-1068f, 150f, 0f), new Vector3(-200f, 150f, 0f), 0.5f);
            SceneKit.PlayTween(cover.m_logo);

            // The panel behind the start and garage buttons rises from below the right edge.
            cover.m_startBackground = SceneKit.Child(go, "StartBackground", 418f, -238f);
            SceneKit.Sprite(cover.m_startBackground, 300, 240);
            SceneKit.Move(cover.m_startBackground, new Vector3(418f, -520f, 0f), new Vector3(418f, -238f, 0f), 0.4f);
            SceneKit.PlayTween(cover.m_startBackground);

            GameObject btns = SceneKit.Child(go, "Btns");
            cover.m_btnsMgr = btns;

            // Start and garage are placed by the code; their own sprite fades in and out.
            cover.m_startBtn = SceneKit.Button(btns, "Start", 418f, -188f, 240, 90);
            SceneKit.FadeIn(cover.m_startBtn);
            cover.m_garageBtn = SceneKit.Button(btns, "Garage", 418f, -288f, 240, 90);
            SceneKit.FadeIn(cover.m_garageBtn);

            // Sound and music rise from below the bottom-left corner (x is set from the width).
            cover.m_sound = SceneKit.Button(btns, "Sound", -518f, -280f, 80, 80);
            SceneKit.Move(cover.m_sound, new Vector3(-518f, -420f, 0f), new Vector3(-518f, -280f, 0f), 0.4f);
            SceneKit.PlayTween(cover.m_sound);
            cover.m_music = SceneKit.Button(btns, "Music", -428f, -280f, 80, 80);
            SceneKit.Move(cover.m_music, new Vector3(-428f, -420f, 0f), new Vector3(-428f, -280f, 0f), 0.4f);
            SceneKit.PlayTween(cover.m_music);

            // Rate and share sit in the top-left corner (x is set from the width).
            cover.bt_Rate = SceneKit.Button(btns, "Rate", -508f, 270f, 80, 80);
            cover.bt_Rate.AddComponent<NGUI_CoverRate>();
            cover.bt_Social = SceneKit.Button(btns, "Social", -408f, 270f, 80, 80);
            cover.bt_Social.AddComponent<NGUI_CoverSocial>();

            SceneKit.Button(btns, "Quit", 518f, 270f, 80, 80).AddComponent<NGUI_CoverQuit>();
            SceneKit.Button(btns, "GameCenter", 418f, 270f, 80, 80).AddComponent<NGUI_GameCenter>();

            GameObject userID = SceneKit.Child(go, "UserID", 0f, 300f);
            NGUI_CoverUserID userIDScript = userID.AddComponent<NGUI_CoverUserID>();
            userIDScript._LabelUserID = SceneKit.Label(userID);

            // The 3D excavators the cover shows behind the garage; index order as NGUI_Garage.
            cover.m_excavatorMiddle0 = SceneKit.Off(SceneKit.Child(models, "ExcavatorMiddle0"));
            cover.m_excavatorSmall0 = SceneKit.Off(SceneKit.Child(models, "ExcavatorSmall0"));
            cover.m_excavatorBig = SceneKit.Off(SceneKit.Child(models, "ExcavatorBig"));
        }

        static void BuildGarage(GameObject uiRoot, GameObject camera3D)
        {
            GameObject go = SceneKit.Child(uiRoot, "Garage");
            NGUI_Garage garage = go.AddComponent<NGUI_Garage>();
            GameObject prefabs = SceneKit.Child(go, "Prefabs");

            // Every garage button lies under the background, which HideTween fades out and
            // switches off.
            GameObject background = SceneKit.Child(go, "Background");
            SceneKit.Sprite(background, 1136, 640);
            SceneKit.FadeIn(background);
            garage.m_background = background;
            garage.m_mgr = background;

            garage.m_dikuang = SceneKit.Child(background, "Dikuang", -380f, 0f);
            SceneKit.Sprite(garage.m_dikuang, 340, 560);

            GameObject scrollView = SceneKit.Child(background, "ScrollView", -380f, 0f);
            SceneKit.ScrollView(scrollView, 0f, 0f, 320f, 540f);
            garage.m_scrollView = scrollView;
            // The grid is switched on by NGUI_Garage.Start once the items exist.
            GameObject grid = SceneKit.Child(scrollView, "Grid");
            SceneKit.Grid(grid, UIGrid.Arrangement.Vertical, 320f, 180f).enabled = false;
            garage.m_uiGrid = grid;

            garage.m_desc = SceneKit.Child(background, "Desc", 200f, 60f);
            SceneKit.Sprite(garage.m_desc, 560, 360);

            garage.m_backBtn = SceneKit.Button(background, "Back", -498f, -310f, 120, 80);

            garage.m_dibuGold = BuildGold(background, 398f,
                out garage.m_dibuGoldBackground, out garage.m_dibuGoldBuy, out garage.m_dibuGoldNum);
            garage.m_dibuGoldNum.AddComponent<NumberChange>();

            // The garage item: the excavator's picture as a button, with its selection frame.
            GameObject item = SceneKit.Off(SceneKit.Button(prefabs, "Excavator", 0f, 0f, 300, 170));
            Excavator excavator = item.AddComponent<Excavator>();
            excavator.m_boarder = SceneKit.Child(item, "Boarder");
            SceneKit.Sprite(excavator.m_boarder, 310, 180);
            garage.m_prefabExcavator = item;

            garage.m_2dCamera = SceneKit.Child(go, "Camera2D");
            garage.m_2dCamera.AddComponent<Camera>();

            // The 3D camera looking at the cover's excavators; EasyTouch orbits it.
            camera3D.transform.position = new Vector3(0f, 2f, -8f);
            camera3D.AddComponent<Camera>();
            camera3D.AddComponent<EasyTouchMyInput>();
            garage.m_3dCamera = camera3D;
        }

        static void BuildTask(GameObject uiRoot)
        {
            GameObject go = SceneKit.Child(uiRoot, "Task");
            NGUI_Task task = go.AddComponent<NGUI_Task>();
            GameObject prefabs = SceneKit.Child(go, "Prefabs");

            GameObject background = SceneKit.Child(go, "Background");
            SceneKit.Sprite(background, 1136, 640);
            SceneKit.FadeIn(background);
            task.m_background = background;

            // The buttons that the unlock prompt switches off; the prompts lie outside.
            GameObject mgr = SceneKit.Child(go, "Mgr");
            task.m_mgr = mgr;

            task.m_backBtn = SceneKit.Button(mgr, "Back", -508f, -310f, 120, 80);
            SceneKit.Move(task.m_backBtn, new Vector3(-508f, -450f, 0f), new Vector3(-508f, -310f, 0f), 0.3f);
            SceneKit.PlayTween(task.m_backBtn);
            task.m_prestigeBtn = SceneKit.Button(mgr, "Prestige", 488f, 270f, 120, 80);
            task.m_title = SceneKit.Child(mgr, "Title", 0f, 270f);
            SceneKit.Sprite(task.m_title, 300, 70);

            BuildModeBoard(task, mgr, prefabs);
            BuildWayBoard(task, mgr, prefabs);

            task.m_middleTaskBoarMgr = BuildTaskBoard(mgr, prefabs, "MiddleTaskBoard",
                out task.m_middleScrollTask, out task.m_middleUITaskGrid, out task.m_middleTaskPrefab);
            task.m_miniTaskBoarMgr = BuildTaskBoard(mgr, prefabs, "MiniTaskBoard",
                out task.m_miniScrollTask, out task.m_miniUITaskGrid, out task.m_miniTaskPrefab);
            task.m_hugeTaskBoarMgr = BuildTaskBoard(mgr, prefabs, "HugeTaskBoard",
                out task.m_hugeScrollTask, out task.m_hugeUITaskGrid, out task.m_hugeTaskPrefab);

            // The page dots belong to the Normal board.
            task.m_pageNumMgr = SceneKit.Child(task.m_middleTaskBoarMgr, "PageNum");
            task.m_pageNumMgr.AddComponent<PageNumMgr>();
            task.m_pageNumPrefab = SceneKit.Off(SceneKit.Child(prefabs, "PageNum"));
            SceneKit.Sprite(task.m_pageNumPrefab, 20, 20);

            // The driver-level badge rises into the bottom-right corner (x is set from the width).
            task.m_driverLevelMgr = SceneKit.Child(mgr, "DriverLevel", 428f, -306f);
            SceneKit.Move(task.m_driverLevelMgr, new Vector3(428f, -480f, 0f), new Vector3(428f, -306f, 0f), 0.3f);
            SceneKit.PlayTween(task.m_driverLevelMgr);
            task.m_driverLevelBackground = SceneKit.Child(task.m_driverLevelMgr, "Background");
            SceneKit.Sprite(task.m_driverLevelBackground, 220, 120);
            task.m_driverLevelHuman = SceneKit.Child(task.m_driverLevelMgr, "Human", -60f, 0f);
            SceneKit.Sprite(task.m_driverLevelHuman, 80, 80);
            task.m_driverLevelTitle = SceneKit.Child(task.m_driverLevelMgr, "Title", 40f, 25f);
            SceneKit.Sprite(task.m_driverLevelTitle, 120, 30);
            task.m_driverLevelLevel = SceneKit.Child(task.m_driverLevelMgr, "Level", 40f, -20f);
            SceneKit.Sprite(task.m_driverLevelLevel, 120, 40);

            task.m_dibuGold = BuildGold(mgr, -100f,
                out task.m_dibuGoldBackground, out task.m_dibuGoldBuy, out task.m_dibuGoldNum);

            // The unlock prompt: its text is filled in by the clicked level.
            task.m_levelPromptMgr = SceneKit.Off(SceneKit.Child(go, "LevelPrompt"));
            task.m_levelPromptBg = SceneKit.Child(task.m_levelPromptMgr, "Bg");
            SceneKit.Sprite(task.m_levelPromptBg, 600, 360);
            task.m_levelPromptTitle = SceneKit.Child(task.m_levelPromptMgr, "Title", 0f, 130f);
            SceneKit.Sprite(task.m_levelPromptTitle, 300, 60);
            task.m_levelPromptContent = SceneKit.Child(task.m_levelPromptMgr, "Content", 0f, 20f);
            SceneKit.Label(task.m_levelPromptContent);
            task.m_levelPromptOK = SceneKit.Button(task.m_levelPromptMgr, "OK", -120f, -110f, 180, 70);
            task.m_levelPromptCancel = SceneKit.Button(task.m_levelPromptMgr, "Cancel", 120f, -110f, 180, 70);

            // The buy prompt, up when the gold is short of an unlock; its text is the scene's.
            task.m_buyPromptMgr = SceneKit.Off(SceneKit.Child(go, "BuyPrompt"));
            task.m_buyPromptBg = SceneKit.Child(task.m_buyPromptMgr, "Bg");
            SceneKit.Sprite(task.m_buyPromptBg, 1136, 640);
            task.m_buyPromptContent = SceneKit.Child(task.m_buyPromptMgr, "Content", 0f, 40f);
            SceneKit.Label(task.m_buyPromptContent, "金币不足，是否购买金币？");
            task.m_buyPromptBuy = SceneKit.Button(task.m_buyPromptMgr, "Buy", -120f, -110f, 180, 70);
            task.m_buypromptCancel = SceneKit.Button(task.m_buyPromptMgr, "Cancel", 120f, -110f, 180, 70);
        }

        /// <summary>
        /// The gold balance along the bottom edge of the task and garage panels: its background,
        /// the buy button that opens the gold shop and the number.
        /// </summary>
        static GameObject BuildGold(GameObject parent, float x,
            out GameObject background, out GameObject buy, out GameObject num)
        {
            GameObject gold = SceneKit.Child(parent, "Gold", x, -318f);
            background = SceneKit.Child(gold, "Background");
            SceneKit.Sprite(background, 260, 60);
            buy = SceneKit.Button(gold, "Buy", 100f, 0f, 60, 60);
            num = SceneKit.Child(gold, "Num", -20f, 0f);
            SceneKit.Label(num, "0");
            return gold;
        }

        static void BuildModeBoard(NGUI_Task task, GameObject mgr, GameObject prefabs)
        {
            task.m_modeBoardMgr = SceneKit.Child(mgr, "ModeBoard");
            SceneKit.Sprite(task.m_modeBoardMgr, 1136, 460);
            SceneKit.FadeIn(task.m_modeBoardMgr);
            task.m_modeTitle = SceneKit.Child(task.m_modeBoardMgr, "Title", 0f, 200f);
            SceneKit.Sprite(task.m_modeTitle, 300, 60);
            task.m_modeUIGrid = SceneKit.Child(task.m_modeBoardMgr, "Grid", -340f, 0f);
            SceneKit.Grid(task.m_modeUIGrid, UIGrid.Arrangement.Horizontal, 340f, 400f);

            // The mode card: the excavator button, its title, the star count, the trial button
            // and the "waiting" cover of the modes still to come.
            GameObject card = SceneKit.Off(SceneKit.Child(prefabs, "Mode"));
            Mode mode = card.AddComponent<Mode>();
            mode.m_modeItem = card;
            mode.m_name = SceneKit.Child(card, "Name", 0f, 150f);
            SceneKit.Sprite(mode.m_name, 220, 50);
            mode.m_excavatorBtn = SceneKit.Button(card, "Excavator", 0f, 0f, 280, 240);
            mode.m_starBg = SceneKit.Child(card, "StarBg", -45f, -150f);
            SceneKit.Sprite(mode.m_starBg, 120, 50);
            mode.m_starNum = SceneKit.Child(mode.m_starBg, "StarNum", 20f, 0f);
            SceneKit.Label(mode.m_starNum, "0");
            mode.m_trialBtn = SceneKit.Button(card, "Trial", 80f, -150f, 120, 50);
            mode.m_waiting = SceneKit.Child(card, "Waiting");
            SceneKit.Sprite(mode.m_waiting, 280, 240);
            task.m_modePrefab = card;
        }

        static void BuildWayBoard(NGUI_Task task, GameObject mgr, GameObject prefabs)
        {
            task.m_wayBoardMgr = SceneKit.Off(SceneKit.Child(mgr, "WayBoard"));
            SceneKit.Sprite(task.m_wayBoardMgr, 1136, 460);
            SceneKit.FadeIn(task.m_wayBoardMgr);
            task.m_wayScrollWay = SceneKit.Child(task.m_wayBoardMgr, "ScrollView");
            SceneKit.ScrollView(task.m_wayScrollWay, 0f, 0f, 1020f, 400f);
            task.m_wayUIGrid = SceneKit.Child(task.m_wayScrollWay, "Grid", -340f, 0f);
            SceneKit.Grid(task.m_wayUIGrid, UIGrid.Arrangement.Horizontal, 340f, 400f);

            // The route card is itself the button (Way.OnClick).
            GameObject card = SceneKit.Off(SceneKit.Button(prefabs, "Way", 0f, 0f, 300, 360));
            Way way = card.AddComponent<Way>();
            way.m_wayBtn = card;
            task.m_wayPrefab = card;
        }

        /// <summary>
        /// One level board (switched off): the scroll view holds a grid of pages one page (1000)
        /// wide; the grid sits half a page left, so page 0 is centred with the view at x = 500
        /// and page 1 at x = -500, the two stops of NGUI_Task.MoveToCurrentIndex and CheckPage.
        /// Also its level-button template.
        /// </summary>
        static GameObject BuildTaskBoard(GameObject mgr, GameObject prefabs, string name,
            out GameObject scrollView, out GameObject grid, out GameObject prefab)
        {
            GameObject board = SceneKit.Off(SceneKit.Child(mgr, name));
            SceneKit.Sprite(board, 1136, 460);
            SceneKit.FadeIn(board);

            scrollView = SceneKit.Child(board, "ScrollView");
            SceneKit.ScrollView(scrollView, 0f, 0f, 1000f, 440f);
            grid = SceneKit.Child(scrollView, "Grid", -500f, 0f);
            SceneKit.Grid(grid, UIGrid.Arrangement.Horizontal, 1000f, 440f);
            grid.AddComponent<UICenterOnChild>();

            // The level button: the button, its number, the stars earned, and the star count
            // needed (shown on locked Mini and Huge levels).
            prefab = SceneKit.Off(SceneKit.Child(prefabs, name.Replace("Board", "")));
            TaskButton button = prefab.AddComponent<TaskButton>();
            button.m_taskButton = prefab;
            button.m_scrollTask = scrollView;
            button.m_uiGrid = grid;
            button.m_btn = SceneKit.Button(prefab, "Btn", 0f, 0f, 200, 180);
            button.m_levelNum = SceneKit.Child(prefab, "LevelNum", 0f, 20f);
            SceneKit.Label(button.m_levelNum);
            button.m_title = SceneKit.Child(prefab, "Title", 0f, -20f);
            SceneKit.Sprite(button.m_title, 100, 40);
            button.m_num = SceneKit.Child(button.m_title, "Num", 15f, 0f);
            SceneKit.Label(button.m_num);
            button.m_starMgr = SceneKit.Child(prefab, "Stars", 0f, -60f);
            GameObject[] stars = new GameObject[5];
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i] = SceneKit.Child(button.m_starMgr, "Star" + i, -60f + 30f * i, 0f);
                SceneKit.Sprite(stars[i], 28, 28);
            }
            button.m_star0 = stars[0];
            button.m_star1 = stars[1];
            button.m_star2 = stars[2];
            button.m_star3 = stars[3];
            button.m_star4 = stars[4];
            return board;
        }

        static void BuildPrestige(GameObject uiRoot)
        {
            GameObject go = SceneKit.Child(uiRoot, "Prestige");
            NGUI_Prestige prestige = go.AddComponent<NGUI_Prestige>();
            GameObject prefabs = SceneKit.Child(go, "Prefabs");

            GameObject background = SceneKit.Child(go, "Background");
            SceneKit.Sprite(background, 1136, 640);
            prestige.m_background = background;

            // The board swings and grows in.
            GameObject board = SceneKit.Child(go, "Board");
            SceneKit.Scale(board, new Vector3(0.01f, 0.01f, 1f), Vector3.one, 0.3f);
            SceneKit.Turn(board, new Vector3(0f, 0f, -10f), Vector3.zero, 0.2f);
            SceneKit.PlayTween(board);
            prestige.m_prestigeBoardMgr = board;
            prestige.m_mgr = board;
            prestige.m_prestigeBoardBackground = SceneKit.Child(board, "Background");
            SceneKit.Sprite(prestige.m_prestigeBoardBackground, 900, 560);
            prestige.m_title = SceneKit.Child(board, "Title", 0f, 250f);
            SceneKit.Sprite(prestige.m_title, 300, 60);
            prestige.m_scoreIcon = SceneKit.Child(board, "ScoreIcon", -60f, 190f);
            SceneKit.Sprite(prestige.m_scoreIcon, 120, 40);
            prestige.m_scoreLabel = SceneKit.Child(board, "Score", 40f, 190f);
            SceneKit.Label(prestige.m_scoreLabel, "0");
            prestige.m_scrollBar = SceneKit.Child(board, "ScrollBar", 420f, -40f);
            SceneKit.Sprite(prestige.m_scrollBar, 20, 400);

            prestige.m_scrollPrestige = SceneKit.Child(board, "ScrollView", 0f, -40f);
            SceneKit.ScrollView(prestige.m_scrollPrestige, 0f, 0f, 820f, 400f);
            prestige.m_uiGrid = SceneKit.Child(prestige.m_scrollPrestige, "Grid", 0f, 160f);
            SceneKit.Grid(prestige.m_uiGrid, UIGrid.Arrangement.Vertical, 800f, 90f);

            // One prestige row: frame, earned icon, text and score.
            GameObject row = SceneKit.Off(SceneKit.Child(prefabs, "PrestigeItem"));
            PrestigeItem item = row.AddComponent<PrestigeItem>();
            item.m_background = SceneKit.Child(row, "Background");
            SceneKit.Sprite(item.m_background, 800, 84);
            item.m_icon = SceneKit.Child(row, "Icon", -340f, 0f);
            SceneKit.Sprite(item.m_icon, 60, 60);
            item.m_label = SceneKit.Child(row, "Label", -60f, 0f);
            SceneKit.Label(item.m_label);
            item.m_score = SceneKit.Child(row, "Score", 320f, 0f);
            SceneKit.Label(item.m_score);
            prestige.m_prefabPrestigeItem = row;

            prestige.m_backBtn = SceneKit.Button(go, "Back", -478f, -333f, 120, 80);
            SceneKit.FadeIn(prestige.m_backBtn);
        }

        /// <summary>
        /// The gold shop panel (also part of the level scenes' UI): the balance, the six gold
        /// packs (AGoldShopButton finds its Title, Mark, Mark/Money and Sale children) and the
        /// back button. Built active: the caller closes it once the scene is awake.
        /// </summary>
        public static GameObject BuildGoldShop(GameObject uiRoot)
        {
            GameObject go = SceneKit.Child(uiRoot, "GoldShop");
            GoldShop shop = go.AddComponent<GoldShop>();

            GameObject background = SceneKit.Child(go, "Background");
            SceneKit.Sprite(background, 1136, 640);
            shop.m_background = background;

            shop.m_title = SceneKit.Child(go, "Title", 0f, 260f);
            SceneKit.Sprite(shop.m_title, 300, 70);
            GameObject gold = SceneKit.Child(go, "Gold", 380f, 260f);
            SceneKit.Sprite(gold, 260, 60);
            shop.m_goldNum = SceneKit.Child(gold, "Num", -20f, 0f);
            SceneKit.Label(shop.m_goldNum, "0");

            GameObject packs = SceneKit.Child(go, "Packs");
            shop.m_mgr = packs;
            for (int i = 0; i < GoldPrice.m_GoldPrice.Length; i++)
            {
                // Four packs to a row; 4 and 5 hide themselves at Awake, which reads m_iIndex, so
                // the pack is switched on only once it is set.
                GameObject pack = SceneKit.Button(packs, "Pack" + i, -390f + 260f * (i % 4), 20f - 280f * (i / 4), 240, 260);
                SceneKit.Sprite(SceneKit.Child(pack, "Title", 0f, 80f), 180, 50);
                GameObject mark = SceneKit.Child(pack, "Mark");
                SceneKit.Sprite(mark, 40, 40);
                SceneKit.Sprite(SceneKit.Child(mark, "Money"), 60, 40);
                if (i >= 3)
                {
                    SceneKit.Sprite(SceneKit.Child(pack, "Sale", 90f, 110f), 70, 70);
                }
                SceneKit.Off(pack).AddComponent<AGoldShopButton>().m_iIndex = i;
                pack.SetActive(true);
            }

            shop.m_backBtn = SceneKit.Button(go, "Back", -498f, -310f, 120, 80);
            return go;
        }
    }
}
