/*
 * Drives the main menu from the cover through the garage, mode board, level panel, gold shop and
 * prestige board with clicks, drags and frames. It then reads sprites, labels, positions,
 * colliders and EncryptPref. Saved values are passed to Start as key and value pairs before the
 * scene is built, and Stars turns a star total into entries for each level. Click here waits 1.2 s
 * after every press, and Dispose ends the game after every test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The main-menu jobs on the built MainScene: driven by clicks and frames, checked on
/// what the player sees and what is saved. The sound and music toggles are in CoverTests.
/// </summary>
public class MenuTests : System.IDisposable
{
    const string Btns = "UI Root/Cover/Btns/";
    const string Task = "UI Root/Task";
    const string Board = "UI Root/Task/Mgr/MiddleTaskBoard";
    /// <summary>
    /// The mode cards' names start with a space and end in the mode index, so Modes + "0" ends in "
    /// mode 0".
    /// </summary>
    const string Modes = "UI Root/Task/Mgr/ModeBoard/Grid/ mode ";
    const string Garage = "UI Root/Garage/Background";
    const string Shop = "UI Root/GoldShop";
    /// <summary>
    /// Dots + "0" and Dots + "1" name the two page indicators.
    /// </summary>
    const string Dots = Board + "/PageNum/PageNum";

    public void Dispose()
    {
        End();
    }

    // ---- driving ----

    // A fresh start, then start and the Normal mode: the level board.
    static void Levels(params (string key, int value)[] saved)
    {
        // Starts with the given saved pairs, then clicks Start and the Normal card (mode 0) to
        // reach the level board.
        Start(saved);
        Click(Btns + "Start");
        Click(Modes + "0/Excavator");
    }

    static void Click(string path)
    {
        Assert.True(EngineHost.Click(path), "not clickable: " + path);
        // The 1.2 s after each click is what lets the tests read a board's result straight after
        // Click.
        EngineHost.Run(1.2f);
    }

    // A finger drag on the level board: the view follows it, then centres the nearest page.
    static void Drag(float dx)
    {
        // DragView moves the scroll view by dx across; a negative dx drags toward the second page,
        // and 0.5 s lets it settle there.
        Play.Program.DragView(GameObject.Find(Board + "/ScrollView").GetComponent<UIScrollView>(), dx, 0f);
        EngineHost.Run(0.5f);
    }

    static (string, int)[] Stars(int total)
    {
        var saved = new List<(string, int)>();
        // Fills the levels in order, 5 each, and the last one gets the remainder: 38 gives
        // MiddleScene0 to MiddleScene6 at 5 and MiddleScene7 at 3, while 0 gives none.
        for (int i = 0; total > 0; i++, total -= 5) saved.Add(("MiddleScene" + i, Mathf.Min(5, total)));
        return saved.ToArray();
    }

    // ---- seeing ----

    static bool Clickable(string path)
    {
        GameObject go = GameObject.Find(path);
        // A missing object counts as not clickable; a present one needs its Collider enabled.
        return go != null && go.GetComponent<Collider>().enabled;
    }

    /// <summary>
    /// Eight levels to a page: Level(9) is page1/task9 and Level(7) is page0/task7.
    /// </summary>
    static string Level(int i) { return Board + "/ScrollView/Grid/page" + i / 8 + "/task" + i; }

    // The level buttons as the player sees them: o open, x locked.
    static string Locks()
    {
        string s = "";
        // One character for each level 0 to 15: x where the button shows the Level-Locked sprite,
        // o otherwise.
        for (int i = 0; i < 16; i++) s += Sprite(Level(i) + "/Btn") == "Level-Locked" ? 'x' : 'o';
        return s;
    }

    /// <summary>
    /// Returns "none" when neither indicator is page-on.
    /// </summary>
    static string Page() { return Sprite(Dots + "0") == "page-on" ? "0" : Sprite(Dots + "1") == "page-on" ? "1" : "none"; }

    // The prestige board's rows, top first.
    static List<PrestigeItem> PrestigeRows()
    {
        var rows = new List<PrestigeItem>();
        foreach (Transform cell in GameObject.Find("UI Root/Prestige/Board/ScrollView/Grid").transform)
            rows.Add(cell.GetComponentInChildren<PrestigeItem>());
        // Orders the rows by their cell's local y, highest first, which puts the top row first.
        rows.Sort((a, b) => b.transform.parent.localPosition.y.CompareTo(a.transform.parent.localPosition.y));
        return rows;
    }

    static Vector3 At(string path) { return GameObject.Find(path).transform.localPosition; }

    // ---- 1. cover ----

    [Fact]
    public void CoverIsLaidOutFromTheScreenWidthWithMusicAndALaterReturnOpensTheLevelPanel()
    {
        Fresh();
        // The screen size is set between Fresh and OpenMainScene, so the cover is laid out for 960
        // × 640 as it is built.
        EngineHost.SetScreen(960, 640);
        OpenMainScene();

        // 960 wide: start and garage right-aligned with their 300 wide panel, the corner buttons
        // 10 and 20 in from the left edge.
        Assert.Equal(960, GameObject.Find("UI Root/Cover/Background").GetComponent<UISprite>().width);
        // Start's x of 330 is 480, half of 960, minus 150, half of its 300-wide panel.
        Assert.Equal(new Vector3(330f, -188f, 0f), At(Btns + "Start"));
        Assert.Equal(new Vector3(330f, -288f, 0f), At(Btns + "Garage"));
        Assert.Equal(new Vector3(-430f, -280f, 0f), At(Btns + "Sound"));
        Assert.Equal(new Vector3(-340f, -280f, 0f), At(Btns + "Music"));
        Assert.Equal(-420f, At(Btns + "Rate").x);
        Assert.Equal(-320f, At(Btns + "Social").x);
        Assert.True(Clickable(Btns + "Start") && Clickable(Btns + "Garage"));
        Assert.False(On(Task));
        Assert.Equal(NGUI_EGameState.Cover, NGUI_GameState.m_gameState);
        Assert.True(MonoSingleton<NGUI_Sound>.instance.m_audioSource.isPlaying);

        // A later return to MainScene (as from a level, Normal chosen): the level panel at once.
        Click(Btns + "Start");
        Click(Modes + "0/Excavator");
        OpenMainScene();
        Assert.False(On("UI Root/Cover"));
        Assert.True(On(Level(0)));
        Assert.False(On(Task + "/Mgr/ModeBoard"));
        Assert.Equal(NGUI_EGameState.Task, NGUI_GameState.m_gameState);
        Assert.True(MonoSingleton<NGUI_Sound>.instance.m_audioSource.isPlaying);
    }

    // ---- 2. garage ----

    [Fact]
    public void GarageSelectsExcavatorsAnUnownedOneStaysUnpaidAndBackReturnsToTheCover()
    {
        // 2500 gold is saved so that the garage's gold label has a known value to show.
        Start(("GoldNum", 2500));
        Click(Btns + "Garage");
        string grid = Garage + "/ScrollView/Grid/excavator";
        Assert.Equal("Excavator-Normal0", Sprite(grid + "0"));
        Assert.Equal("Excavator-Mini0-Lock", Sprite(grid + "1"));
        Assert.Equal("Excavator-Huge0-Lock", Sprite(grid + "2"));
        Assert.True(On(grid + "0/Boarder"));
        Assert.False(On(grid + "1/Boarder"));
        Assert.Equal("MiddleDescCN", Sprite(Garage + "/Desc"));
        Assert.Equal("2500", Text(Garage + "/Gold/Num"));
        Assert.True(On("Excavators/ExcavatorMiddle0"));
        Assert.False(Clickable(Btns + "Start"));
        // Middle0 is already owned on a fresh start.
        Assert.Equal(1, EncryptPref.GetInt("ExcavatorOwnMiddle0", 0));

        // Another one is selected; it is not owned, so billing is asked and does not pay.
        Click(grid + "1");
        Assert.False(On(grid + "0/Boarder"));
        Assert.True(On(grid + "1/Boarder"));
        Assert.Equal("SmallDescCN", Sprite(Garage + "/Desc"));
        Assert.True(On("Excavators/ExcavatorSmall0"));
        Assert.False(On("Excavators/ExcavatorMiddle0"));
        // The log line is the only sign of the billing request; the lock sprite and the saved
        // ownership do not change.
        Assert.Contains("Pay gas for Garage: no billing here, not paid", EngineHost.Logs);
        Assert.Equal("Excavator-Mini0-Lock", Sprite(grid + "1"));
        Assert.Equal(0, EncryptPref.GetInt("ExcavatorOwnSmall0", 0));

        // Back returns clicks to the cover and fades the garage panel to alpha 0, hiding the
        // selected model.
        Click(Garage + "/Back");
        Assert.True(Clickable(Btns + "Start") && Clickable(Btns + "Garage"));
        Assert.False(Clickable(Garage + "/Back"));
        Assert.Equal(0f, GameObject.Find(Garage).GetComponent<UISprite>().alpha);
        Assert.False(On("Excavators/ExcavatorSmall0"));
        Assert.Equal(NGUI_EGameState.Cover, NGUI_GameState.m_gameState);
    }

    // ---- 3. level selection ----

    [Fact]
    public void ModeBoardThenTwoPagesOfLevelsWithStarsAndLocksPagingAndBackSteps()
    {
        // 38 stars: 5 on levels 1 to 7, 3 on level 8.
        Start(Stars(38));
        Click(Btns + "Start");
        Assert.Equal("Excavator-Normal0", Sprite(Modes + "0/Excavator"));
        Assert.Equal("38", Text(Modes + "0/StarBg/StarNum"));
        for (int m = 1; m < 3; m++)
        {
            Assert.True(On(Modes + m + "/Waiting"));
            Assert.False(EngineHost.Click(Modes + m + "/Excavator"));
        }

        Click(Modes + "0/Excavator");
        Assert.False(On(Task + "/Mgr/ModeBoard"));
        for (int i = 0; i < 16; i++) Assert.Equal((i + 1).ToString(), Text(Level(i) + "/LevelNum"));
        Assert.Equal("oooooooooo" + "xxxxxx", Locks());
        for (int s = 0; s < 5; s++)
        {
            Assert.Equal("Task-StarOn", Sprite(Level(6) + "/Stars/Star" + s));
            // Level 8 has 3 stars: stars 0 to 2 are lit, and 3 and 4 are off.
            Assert.Equal(s < 3 ? "Task-StarOn" : "Task-StarOff", Sprite(Level(7) + "/Stars/Star" + s));
        }
        // Level 9 has no saved stars, so its star row is hidden.
        Assert.False(On(Level(8) + "/Stars"));
        Assert.Equal("0", Page());

        // Dragging 600 to the left moves the board to page 1.
        Drag(-600f);
        Assert.Equal("1", Page());

        // Level 10 played: a return to the panel shows its page.
        Click(Level(9) + "/Btn");
        Assert.Equal("level10", Application.loadedLevelName);
        OpenMainScene();
        Assert.Equal("1", Page());
        Assert.Equal(-500f, At(Board + "/ScrollView").x);
        Drag(600f);
        Assert.Equal("0", Page());

        // Back steps out one board at a time: from the level panel to the mode board, then from
        // the mode board to the cover.
        Click(Task + "/Mgr/Back");
        Assert.False(On(Board));
        Assert.True(On(Modes + "0/Excavator"));
        Click(Task + "/Mgr/Back");
        Assert.False(On(Task));
        Assert.True(Clickable(Btns + "Start"));
    }

    // ---- 4. unlocking with gold ----

    [Fact]
    public void Unlocking1800GoldOpensTheLevelLessOffersTheBuyPromptWhoseButtonsGoToShopOrBack()
    {
        // With 1800 gold and no stars, clicking level 2 opens its prompt; OK there spends all 1800
        // and saves Level1 as bought.
        Levels(("GoldNum", 1800));
        Click(Level(1) + "/Btn");
        Assert.Equal("拥有4颗星星，才能解锁此关卡。", Text(Task + "/LevelPrompt/Content"));
        // While the prompt is up, the level buttons take no clicks.
        Assert.False(Clickable(Level(0) + "/Btn"));
        Click(Task + "/LevelPrompt/OK");
        Assert.Equal("0", Text(Task + "/Mgr/Gold/Num"));
        Assert.Equal(0, EncryptPref.GetInt("GoldNum", -1));
        Assert.Equal(1, EncryptPref.GetInt("Level1", 0));
        Assert.Equal("oo" + "xxxxxxxxxxxxxx", Locks());
        Assert.False(On(Task + "/LevelPrompt"));
        Assert.True(Clickable(Level(0) + "/Btn"));

        // Gold earned meanwhile, one short of the next unlock.
        MonoSingleton<GoldNum>.instance.SetGoldNum(1799);
        Click(Level(2) + "/Btn");
        Click(Task + "/LevelPrompt/OK");
        Assert.True(On(Task + "/BuyPrompt"));
        Assert.False(On(Task + "/LevelPrompt"));
        Assert.Equal("1799", Text(Task + "/Mgr/Gold/Num"));
        Assert.Equal(1799, EncryptPref.GetInt("GoldNum", -1));
        Assert.Equal(0, EncryptPref.GetInt("Level2", 0));

        // Cancel on the buy prompt goes back to the level prompt; Buy opens the gold shop.
        Click(Task + "/BuyPrompt/Cancel");
        Assert.False(On(Task + "/BuyPrompt"));
        Assert.True(On(Task + "/LevelPrompt"));
        Click(Task + "/LevelPrompt/OK");
        Click(Task + "/BuyPrompt/Buy");
        Assert.False(On(Task + "/BuyPrompt"));
        Assert.True(On(Shop + "/Packs/Pack0"));
        // The shop's back returns to the unlock prompt it came from.
        Click(Shop + "/Back");
        Assert.False(On(Shop));
        Assert.True(On(Task + "/LevelPrompt"));
        // Cancel closes the level prompt and leaves level 3 locked.
        Click(Task + "/LevelPrompt/Cancel");
        Assert.False(On(Task + "/LevelPrompt"));
        Assert.True(Clickable(Level(0) + "/Btn"));
        Assert.Equal("oox" + "xxxxxxxxxxxxx", Locks());
    }

    // ---- 5. gold shop ----

    [Fact]
    public void GoldShopShowsBalanceAndPacksBillingDoesNotPayAndBackReturnsToLevelPanelOrGarage()
    {
        Start(("GoldNum", 500));
        Click(Btns + "Start");
        Click(Task + "/Mgr/Gold/Buy");
        Assert.Equal("500", Text(Shop + "/Gold/Num"));
        // The four packs' titles and prices are sprite names; only the last pack has a sale tag,
        // and no fifth or sixth pack shows.
        string[] titles = { "2000", "6000", "12000", "22000" }, prices = { "2", "6", "12", "20" };
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(titles[i], Sprite(Shop + "/Packs/Pack" + i + "/Title"));
            Assert.Equal("rmb", Sprite(Shop + "/Packs/Pack" + i + "/Mark"));
            Assert.Equal(prices[i], Sprite(Shop + "/Packs/Pack" + i + "/Mark/Money"));
        }
        Assert.Equal("10%", Sprite(Shop + "/Packs/Pack3/Sale"));
        Assert.False(On(Shop + "/Packs/Pack4") || On(Shop + "/Packs/Pack5"));
        // While the shop is up, the level panel's Back takes no clicks.
        Assert.False(Clickable(Task + "/Mgr/Back"));

        // Pack 2 logs OnPay:2, but the balance stays 500, both shown and saved.
        Click(Shop + "/Packs/Pack2");
        Assert.Contains("OnPay:2", EngineHost.Logs);
        Assert.Equal("500", Text(Shop + "/Gold/Num"));
        Assert.Equal(500, EncryptPref.GetInt("GoldNum", -1));

        Click(Shop + "/Back");
        Assert.False(On(Shop));
        Assert.True(Clickable(Task + "/Mgr/Back"));

        Click(Task + "/Mgr/Back");
        Click(Btns + "Garage");
        // Opened from the garage, the shop hides the garage's 2D and 3D cameras, and its Back
        // restores them.
        Click(Garage + "/Gold/Buy");
        Assert.True(On(Shop + "/Packs/Pack0"));
        Assert.False(On("UI Root/Garage/Camera2D") || On("Camera3D"));
        Assert.False(Clickable(Garage + "/Back"));
        Click(Shop + "/Back");
        Assert.False(On(Shop));
        Assert.True(On("UI Root/Garage/Camera2D") && On("Camera3D"));
        Assert.True(Clickable(Garage + "/Back"));
    }

    // ---- 6. prestige board ----

    [Fact]
    public void PrestigeBoardListsEarnedOnesFirstWithTheScoreAndBackReturnsToTheLevelPanel()
    {
        // Earned: "complete 5 levels" (+20) and "100000 gold" (+100); score 250 is Senior.
        Start(("PrestigeIsShow3", 1), ("PrestigeIsShow12", 1), ("GamemPrestigeScore", 250));
        Click(Btns + "Start");
        // A score of 250 falls in the Senior band, 201 to 300, as the driver-level test below
        // shows.
        Assert.Equal("Prestige-DriverLevelHumanSenior", Sprite(Task + "/Mgr/DriverLevel/Human"));
        Assert.Equal("Prestige-DriverLevelSeniorCN", Sprite(Task + "/Mgr/DriverLevel/Level"));

        Click(Task + "/Mgr/Prestige");
        Assert.False(On(Task) || On("UI Root/Cover"));
        Assert.Equal("250", Text("UI Root/Prestige/Board/Score"));
        List<PrestigeItem> rows = PrestigeRows();
        // 26 rows in all, with the two earned ones first.
        Assert.Equal(26, rows.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            bool earned = i < 2;
            Assert.Equal(earned ? "Prestige-Received" : "Prestige-NotReceived", rows[i].m_icon.GetComponent<UISprite>().spriteName);
            Assert.Equal(earned ? Color.yellow : Color.white, rows[i].m_label.GetComponent<UILabel>().color);
            // From the third row on, the scores never go down from one row to the next.
            if (i > 2) Assert.True(int.Parse(rows[i - 1].m_score.GetComponent<UILabel>().text) <= int.Parse(rows[i].m_score.GetComponent<UILabel>().text));
        }
        Assert.Equal("完成5次关卡。", rows[0].m_label.GetComponent<UILabel>().text);
        Assert.Equal("+100", rows[1].m_score.GetComponent<UILabel>().text);

        Click("UI Root/Prestige/Back");
        Assert.False(On("UI Root/Prestige"));
        Assert.True(On(Modes + "0/Excavator"));
        Assert.Equal(NGUI_EGameState.Task, NGUI_GameState.m_gameState);

        // In English the same list, in English.
        GameConfig.m_gameLanguage = GameLanguage.EN;
        OpenMainScene();
        Click(Task + "/Mgr/Prestige");
        rows = PrestigeRows();
        Assert.Equal(26, rows.Count);
        Assert.Equal("Complete 5 levels.", rows[0].m_label.GetComponent<UILabel>().text);
    }

    // ---- 7. cover extras ----

    [Fact]
    public void CoverRatesSharesQuitsShowsTheSavedUserIdAndHidesTheLeaderboard()
    {
        Start();
        // With no saved user ID the label is off, and the GameCenter button is hidden.
        Assert.False(GameObject.Find("UI Root/Cover/UserID").GetComponent<UILabel>().enabled);
        Assert.False(On(Btns + "GameCenter"));

        // Rate, Social and Quit are checked only through the lines they log.
        Click(Btns + "Rate");
        Assert.Contains("OpenURL http://android.myapp.com/myapp/detail.htm?apkName=com.evvarix.ExcavatorCN", EngineHost.Logs);
        Click(Btns + "Social");
        Assert.Contains("UMeng share: ", EngineHost.Logs);
        Click(Btns + "Quit");
        Assert.Contains("Quit", EngineHost.Logs);

        // A saved user ID shows on the cover when it is built again.
        PlayerPrefs.SetString("UserID", "10086");
        // Load rebuilds MainScene, so the cover reads the ID saved just before.
        EngineHost.Load("MainScene");
        UILabel userID = GameObject.Find("UI Root/Cover/UserID").GetComponent<UILabel>();
        Assert.True(userID.enabled);
        Assert.Equal("用户ID:10086", userID.text);
    }

    // ---- 8. starting a level ----

    [Fact]
    public void AnOpenLevelLoadsTheLoadingSceneThenItsLevel()
    {
        Levels();
        // One Step after the click shows LoadingScene; a 0.1 s run then moves on to level01, with
        // index 0 current.
        Assert.True(EngineHost.Click(Level(0) + "/Btn"));
        EngineHost.Step();
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Assert.True(On("UI Root/Loading/Background"));
        EngineHost.Run(0.1f);
        Assert.Equal("level01", Application.loadedLevelName);
        Assert.Equal(0, GameConfig.m_currentIndex);
    }

    // ---- the rules ----

    [Fact]
    public void LevelsOpenAtTheirStarThresholdsOrWhenBoughtOpen()
    {
        // Level 1 always, level n + 1 from 4n stars (level 11 from 40), a bought one at once.
        Levels();
        // No stars opens only level 1. 39 stars open levels 1 to 10, since level 10 needs 36 and
        // level 11 needs 40. 40 stars open level 11, and Level15 saved as 1 opens level 16 with no
        // stars of its own.
        Assert.Equal("o" + "xxxxxxxxxxxxxxx", Locks());
        Levels(Stars(39));
        Assert.Equal("oooooooooo" + "xxxxxx", Locks());
        var saved = new List<(string, int)>(Stars(40)) { ("Level15", 1) };
        Levels(saved.ToArray());
        Assert.Equal("ooooooooooo" + "xxxx" + "o", Locks());
    }

    [Fact]
    public void DriverLevelBadgeFollowsTheScoreBands()
    {
        Start();
        NGUI_Task task = MonoSingleton<NGUI_Task>.instance;
        // Each score falls in the band whose upper bound it does not pass: 100 is still Primary
        // and 101 is Intermediate, while 801 and a negative score both give Diamond. The level
        // sprite and the human sprite spell the 501 to 800 band differently, and the names are
        // used as they stand.
        var bands = new (int score, string level, string human)[]
        {
            (0, "Primary", "Primary"), (100, "Primary", "Primary"), (101, "Intermediate", "Intermediate"),
            (200, "Intermediate", "Intermediate"), (201, "Senior", "Senior"), (300, "Senior", "Senior"),
            (301, "Expert", "Expert"), (500, "Expert", "Expert"), (501, "Mater", "Master"),
            (800, "Mater", "Master"), (801, "Diamond", "Diamond"), (-1, "Diamond", "Diamond"),
        };
        foreach (var band in bands)
        {
            task.SetDriverLevel(band.score);
            Assert.Equal("Prestige-DriverLevel" + band.level + "CN", task.m_driverLevelLevel.GetComponent<UISprite>().spriteName);
            Assert.Equal("Prestige-DriverLevelHuman" + band.human, task.m_driverLevelHuman.GetComponent<UISprite>().spriteName);
        }
    }
}
