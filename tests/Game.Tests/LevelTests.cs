/*
 * Drives whole levels from load to finish or failure. Static helpers enter and play a level,
 * click, step and send collision or trigger messages through EngineHost, and they read what shows
 * through TestGame's On, Sprite and Text. Most tests call Play first, and it relies on Enter's
 * fresh start so that the help appears. Time is then moved with EngineHost.Run, and the checks
 * read NGUI_GameState, Time.timeScale and EncryptPref. Dispose ends the game after every test,
 * because the engine host keeps one static scene.
 */
using System.Collections;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The level jobs on the built level scenes: loaded as the game loads them
/// (GameScene.LoadLevel through LoadingScene), driven by clicks, frames and the messages the
/// engine would send, checked on what the player sees and what is saved.
/// </summary>
public class LevelTests : System.IDisposable
{
    public void Dispose()
    {
        End();
    }

    // ---- driving ----

    // Loads the level of that index as the level panel does, after a fresh start whose level
    // panel shows the levels (Normal chosen) on a return to MainScene.
    static void Enter(int index)
    {
        // Fresh comes first so that nothing saved by an earlier run, such as HelpOnce, carries
        // into this one.
        Fresh();
        NGUI_PanelManager.m_isFirstLogin = false;
        NGUI_Task.m_currentTask = ETask.Task;
        // LoadLevel passes through LoadingScene, so the 0.1 s run lets that scene hand over before
        // anything in the level is read.
        GameScene.LoadLevel(index);
        EngineHost.Run(0.1f);
    }

    // Into play: the intro, the help (the first time), the task board's OK.
    static void Play(int index)
    {
        Enter(index);
        // 6.1 s gets past the opening camera circle, which the first test shows is still running
        // at 5.9 s.
        EngineHost.Run(6.1f);
        // The help is expected here on every call, since Enter's fresh start has no record that it
        // was seen.
        Click("Help/Mgr/Return");
        Click("TaskBoard/Mgr/Background/OK");
        // The HUD and the controls come up 0.6 s after OK, as the first test checks.
        EngineHost.Run(0.6f);
    }

    static void Click(string path)
    {
        // Fails with the path in the message when EngineHost.Click returns false. The single Step
        // then gives the click one frame; MenuTests runs 1.2 s instead.
        Assert.True(EngineHost.Click(path), "not clickable: " + path);
        EngineHost.Step();
    }

    static void TouchWater()
    {
        // Sends the trigger-enter message to Excavator/Body, with Water's collider as the other
        // party, as a real contact would.
        EngineHost.Trigger("OnTriggerEnter", GameObject.Find("Excavator/Body"), GameObject.Find("Water").GetComponent<Collider>());
    }

    // ---- seeing ----

    static int Width(string path) { return GameObject.Find(path).GetComponent<UISprite>().width; }

    /// <summary>
    /// Both sticks must be on; one alone counts as hidden.
    /// </summary>
    static bool ControlsShown() { return On("Controllers/MoveStick") && On("Controllers/DigStick"); }

    static NGUI_EGameState State { get { return NGUI_GameState.m_gameState; } }

    // The lit stars of the finish screen, upper and lower.
    static int StarsShown()
    {
        // Checks two sprite names for each index, "Star" + i and "Star" + i + i; for index 1 the
        // string concatenation gives Star1 and Star11. Both rows full gives 10.
        int n = 0;
        for (int i = 0; i < 5; i++)
        {
            if (On("Finish/Mgr/Stars/Star" + i) && Sprite("Finish/Mgr/Stars/Star" + i) == "Task-StarOn") n++;
            if (On("Finish/Mgr/Stars/Star" + i + i) && Sprite("Finish/Mgr/Stars/Star" + i + i) == "Task-StarOn") n++;
        }
        return n;
    }

    // ---- 1. level start ----

    [Fact]
    public void LevelStartsWithTheIntroThenHelpOnceThenTheTaskBoardThenPlay()
    {
        Enter(0);
        // Index 0 loads level01, so the scene names count from 1.
        Assert.Equal("level01", Application.loadedLevelName);
        Assert.Equal(NGUI_EGameState.Cruise, State);
        Assert.False(On("MainUI/Mgr"));
        Assert.False(ControlsShown());

        // The camera circles the excavator for WalkCircle's time, then time stops for the help.
        EngineHost.Run(5.9f);
        Assert.False(On("Help/Mgr"));
        // At 5.9 s the intro is still running, and by 6.1 s the help is up.
        EngineHost.Run(0.2f);
        // A time scale of 0 is how the help, and the other boards below, hold the level still.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(On("Help/Mgr/ScrollView/Grid/Page1/CN"));
        Assert.Equal("page-on", Sprite("Help/Mgr/PageIndicate/1"));

        Click("Help/Mgr/Return");
        // Closing the help saves HelpOnce as 0 through EncryptPref; the default of 1 makes a
        // missing key fail.
        Assert.Equal(0, EncryptPref.GetInt("HelpOnce", 1));
        Assert.Equal(NGUI_EGameState.TaskBoard, State);
        Assert.Equal("level1", Sprite("TaskBoard/Mgr/Background/Title"));
        // The text comes from the CN table for level 0, since the language is not switched until
        // later.
        Assert.Equal(TaskItemsConfig.m_taskItemsConfigCN[0][0], Text("TaskBoard/Mgr/Background/TaskItem0/Content"));
        Assert.Equal("(0%)", Text("TaskBoard/Mgr/Background/TaskItem0/Percent"));
        // Level 1 has a single task, so the second task row stays hidden.
        Assert.False(On("TaskBoard/Mgr/Background/TaskItem1"));

        Click("TaskBoard/Mgr/Background/OK");
        EngineHost.Run(0.6f);
        Assert.Equal(NGUI_EGameState.InGame, State);
        Assert.False(On("TaskBoard/Mgr"));
        Assert.True(On("MainUI/Mgr/Pause") && On("MainUI/Mgr/Task") && On("MainUI/Mgr/Mode"));
        Assert.True(ControlsShown());
        EngineHost.Run(5.1f);
        // The clock shows minutes and whole seconds, so just over 5 s reads 0:05.
        Assert.Equal("0:05", Text("MainUI/Mgr/Time/Label"));

        // Help was seen: the next start of a level opens the task board.
        GameScene.LoadLevel(2);
        // There is no Fresh before this load, so HelpOnce stays saved and the task board follows
        // the intro directly. 6.2 s covers the load and the intro.
        EngineHost.Run(6.2f);
        Assert.Equal("level03", Application.loadedLevelName);
        Assert.False(On("Help/Mgr"));
        Assert.Equal("level3", Sprite("TaskBoard/Mgr/Background/Title"));
        // In English the task reads in English.
        Click("TaskBoard/Mgr/Background/OK");
        // Set before the load so the task board is built from the EN table.
        GameConfig.m_gameLanguage = GameLanguage.EN;
        GameScene.LoadLevel(1);
        EngineHost.Run(6.2f);
        Assert.Equal("Dig 0.5 cubic metres of soil anywhere.", Text("TaskBoard/Mgr/Background/TaskItem0/Content"));
        // The last level is 15: 16 is no level.
        GameScene.LoadLevel(16);
        // Loading 16 changes nothing: the scene and the current index stay those of level 2,
        // loaded just before.
        EngineHost.Run(0.2f);
        Assert.Equal("level02", Application.loadedLevelName);
        Assert.Equal(1, GameConfig.m_currentIndex);
    }

    // ---- 2. HUD ----

    [Fact]
    public void HudPausesHelpsReopensTheTaskBoardAndSwitchesCameraAndMode()
    {
        Play(0);
        Click("MainUI/Mgr/Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(NGUI_EGameState.Pause, State);
        Assert.False(On("MainUI/Mgr"));
        Assert.False(ControlsShown());
        Assert.True(On("Pause/Mgr/Continue") && On("Pause/Mgr/Again") && On("Pause/Mgr/Main"));
        // The scene clock is read before and after a second of frames to show that it stands still
        // while paused.
        float time = MonoSingleton<SceneTime>.instance.m_currentSceneTime;
        EngineHost.Run(1f);
        Assert.Equal(time, MonoSingleton<SceneTime>.instance.m_currentSceneTime);
        Click("Pause/Mgr/Continue");
        // Resuming also takes 0.6 s before the HUD comes back, as after the task board's OK.
        EngineHost.Run(0.6f);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(On("Pause/Mgr"));
        Assert.True(On("MainUI/Mgr/Pause") && ControlsShown());
        Assert.True(MonoSingleton<SceneTime>.instance.m_currentSceneTime > time);

        // Help: the three pages with their indicator; the chase camera waits meanwhile.
        Click("MainUI/Mgr/Help");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(On("Help/Mgr/ScrollView/Grid/Page3/CN"));
        Assert.Equal("page-off", Sprite("Help/Mgr/PageIndicate/3"));
        Assert.False(On("FollowCamera"));
        Click("Help/Mgr/Return");
        Assert.Equal(NGUI_EGameState.InGame, State);
        Assert.True(On("MainUI/Mgr/Help") && On("FollowCamera") && ControlsShown());

        Click("MainUI/Mgr/Task");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(On("TaskBoard/Mgr/Background/TaskItem0"));
        Click("TaskBoard/Mgr/Background/OK");
        // When the task board is reopened from the HUD, its OK restores the time scale straight
        // away.
        Assert.Equal(1f, Time.timeScale);

        FollowCamera camera = GameObject.Find("FollowCamera").GetComponent<FollowCamera>();
        Click("MainUI/Mgr/CameraSwitch");
        // The first click leaves the follow camera on view 1.
        Assert.Equal(1, camera.m_currentView);

        Controllers controls = GameObject.Find("Controllers").GetComponent<Controllers>();
        // Mode toggles between MOVE and DIG, and the button's sprite names the current mode with a
        // CN suffix.
        Click("MainUI/Mgr/Mode");
        Assert.Equal("DigCN", Sprite("MainUI/Mgr/Mode"));
        Assert.Equal(ControlState.DIG, controls.m_controlState);
        Click("MainUI/Mgr/Mode");
        Assert.Equal("MoveCN", Sprite("MainUI/Mgr/Mode"));
        Assert.Equal(ControlState.MOVE, controls.m_controlState);
    }

    [Fact]
    public void PauseAgainReloadsTheLevelAndMainReturnsToTheLevelPanel()
    {
        Play(0);
        // 3 s of play make the scene clock non-zero, so its reset to 0 on Again can be seen.
        EngineHost.Run(3f);
        Click("MainUI/Mgr/Pause");
        Click("Pause/Mgr/Again");
        EngineHost.Run(0.2f);
        Assert.Equal("level01", Application.loadedLevelName);
        Assert.Equal(NGUI_EGameState.Cruise, State);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, MonoSingleton<SceneTime>.instance.m_currentSceneTime);

        // HelpOnce was saved during Play, so after the 6 s intro only the task board's OK is
        // needed.
        EngineHost.Run(6f);
        Click("TaskBoard/Mgr/Background/OK");
        Click("MainUI/Mgr/Pause");
        Click("Pause/Mgr/Main");
        EngineHost.Run(1f);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        // Back in MainScene the level panel shows and the cover's Start does not, because Enter
        // turned the first-login flag off and made the task panel current.
        Assert.True(On("MiddleTaskBoard/ScrollView/Grid/page0/task0/Btn"));
        Assert.False(On("Cover/Btns/Start"));
    }

    // ---- 3. task progress and the level's end ----

    [Fact]
    public void FillingTheTruckCompletesLevel5ThenTheTimeIsRatedAndSaved()
    {
        Play(4);
        EngineHost.Run(30f);
        AITrunkCarriage truck = GameObject.Find("Truck").GetComponent<AITrunkCarriage>();
        // 300 of soil reads as 30% on the task board, so the level's target is 1000. The bar, 376
        // wide when done, is 112 wide here (30% of 376 is 112.8).
        truck.AddSoil(300f);
        Assert.Equal(112, Width("MainUI/Mgr/TaskProgress/Fg"));
        Assert.True(On("Truck/Carriage/Soil2"));
        Click("MainUI/Mgr/Task");
        Assert.Equal("(30%)", Text("TaskBoard/Mgr/Background/TaskItem0/Percent"));
        Click("TaskBoard/Mgr/Background/OK");
        EngineHost.Run(0.6f);

        truck.AddSoil(800f);
        // The further 800 brings the total to 1100, past the 1000 target; one Step lets the
        // completion show.
        EngineHost.Step();
        Assert.Equal(376, Width("MainUI/Mgr/TaskProgress/Fg"));
        Assert.Equal("任务1完成！", Text("MainUI/Mgr/TaskPrompt"));
        Assert.False(On("MainUI/Mgr/Pause") || On("MainUI/Mgr/Task") || ControlsShown());
        // On completion the HUD and the controls hide, and the truck's AICarController is set
        // going through isBegin.
        Assert.True(GameObject.Find("Truck").GetComponent<AICarController>().isBegin);
        float time = MonoSingleton<SceneTime>.instance.m_currentSceneTime;
        // The time and the gold are taken now and compared with the finish screen later, which
        // only holds if the level's time does not move after completion.
        int gold = GoldConfig.GetGoldNum(time);

        // Level 5 waits 5 s before rating.
        EngineHost.Run(4.9f);
        Assert.False(On("Finish/Mgr"));
        EngineHost.Run(0.15f);
        Assert.Equal(NGUI_EGameState.Finish, State);
        Assert.Equal(gold.ToString(), Text("Finish/Mgr/Gold/Label"));
        Assert.Equal(NGUITools.FormatTime(time), Text("Finish/Mgr/Time/Label"));
        // The stars land one after another, 0.3 s apart.
        Assert.Equal(1, StarsShown());
        EngineHost.Run(1.6f);
        Assert.Equal(10, StarsShown());

        // Five stars are saved under MiddleScene plus the level index, and the completed count and
        // this level's flag go to 1. The gold earned is all the saved gold, because the start was
        // fresh.
        Assert.Equal(5, EncryptPref.GetInt("MiddleScene4", 0));
        Assert.Equal(1, CompleteSceneNum.GetCompleteSceneNum());
        Assert.Equal(1, CompleteSceneNum.GetCompleteScene(4));
        Assert.Equal(gold, EncryptPref.GetInt("GoldNum", 0));
        // Level 6 needs 20 stars: no Next.
        Assert.False(On("Finish/Mgr/Next"));
        Click("Finish/Mgr/OK");
        EngineHost.Run(1f);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.True(On("MiddleTaskBoard/ScrollView/Grid/page0/task4/Btn"));
    }

    [Fact]
    public void Level1FinishOffersAgainAndNext()
    {
        Play(0);
        EngineHost.Run(10f);
        // CompleteTask(0) finishes level 1's single task directly, without playing it.
        MonoSingleton<GameTask>.instance.CompleteTask(0);
        Assert.False(On("MainUI/Mgr/Pause"));
        // 3.1 s gets past level 1's wait before its finish screen, which is shorter than level 5's
        // 5 s.
        EngineHost.Run(3.1f);
        // 5 stars open level 2 (4 stars): Next shows.
        Assert.True(On("Finish/Mgr/Next"));
        Click("Finish/Mgr/Again");
        EngineHost.Run(0.2f);
        Assert.Equal("level01", Application.loadedLevelName);
        Assert.Equal(0f, MonoSingleton<SceneTime>.instance.m_currentSceneTime);

        EngineHost.Run(6f);
        Click("TaskBoard/Mgr/Background/OK");
        MonoSingleton<GameTask>.instance.CompleteTask(0);
        EngineHost.Run(3.1f);
        Click("Finish/Mgr/Next");
        EngineHost.Run(0.2f);
        Assert.Equal("level02", Application.loadedLevelName);
        Assert.Equal(1, GameConfig.m_currentIndex);
        // Finishing the same level a second time raised the completed count to 2, so replays are
        // counted too.
        Assert.Equal(2, CompleteSceneNum.GetCompleteSceneNum());
    }

    [Fact]
    public void FindingTheSourceRaisesLevel14sPoolAlongItsPathThenRates()
    {
        Play(13);
        Transform pool = GameObject.Find("/Pool").transform;
        Vector3[] path = iTweenPath.GetPath("PoolRise");
        // Completing level 14's task sets the pool moving along the PoolRise path from iTweenPath.
        MonoSingleton<GameTask>.instance.CompleteTask(0);
        EngineHost.Run(2.5f);
        // 2.5 s in, its height lies strictly between the path's first and last points; 5.1 s in,
        // it rests exactly on the last one.
        Assert.True(pool.position.y > path[0].y && pool.position.y < path[path.Length - 1].y);
        EngineHost.Run(2.6f);
        Assert.Equal(path[path.Length - 1], pool.position);
        Assert.False(On("Finish/Mgr"));
        // The finish screen comes about 1 s after the pool arrives, 6.1 s after completion in all.
        EngineHost.Run(1f);
        Assert.True(On("Finish/Mgr/OK"));
        Assert.Equal(1, CompleteSceneNum.GetCompleteScene(13));
    }

    [Fact]
    public void KnockingTheHatToTheGroundWinsLevel16WhichHasNoNext()
    {
        Play(15);
        GameObject girl = GameObject.Find("Girl");
        GameObject hat = GameObject.Find("Girl/Head/Maozi");
        // The bucket pushes the hat off her head; it falls free and lands on the terrain.
        EngineHost.Collide("OnCollisionStay", hat, hat.collider, GameObject.Find("Excavator/Bucket").collider, hat.transform.position);
        // Once knocked off, the hat has no parent, and its Rigidbody uses gravity and is not
        // kinematic, so it can fall.
        Assert.Null(hat.transform.parent);
        Assert.True(hat.GetComponent<Rigidbody>().useGravity && !hat.GetComponent<Rigidbody>().isKinematic);
        EngineHost.Collide("OnCollisionEnter", hat, hat.collider, GameObject.Find("Terrain").collider, hat.transform.position);
        // The terrain contact plus 3.1 s sets isWin on her Animator and turns off her collider.
        EngineHost.Run(3.1f);
        Assert.True(girl.GetComponent<Animator>().GetBool("isWin"));
        Assert.False(girl.collider.enabled);
        // The camera frames her "Show" point for 5 s, then follows the excavator again.
        FollowCamera camera = GameObject.Find("FollowCamera").GetComponent<FollowCamera>();
        Transform show = girl.transform.Find("Show");
        // One Step first, so the camera has moved to its show offset from the Show point; the
        // distance check allows 3 decimal places.
        EngineHost.Step();
        Assert.Equal(camera.m_showOffset.magnitude, Vector3.Distance(camera.transform.position, show.position), 3);
        EngineHost.Run(5f);
        // After 5 s, the distance to the excavator again matches the length of the current view's
        // offset.
        Assert.Equal(camera.m_views[camera.m_currentView].magnitude, Vector3.Distance(camera.transform.position, GameObject.Find("Excavator").transform.position), 3);

        // Her win animation's event.
        girl.SendMessage("GameWin");
        EngineHost.Run(3.1f);
        Assert.True(On("Finish/Mgr/OK"));
        Assert.False(On("Finish/Mgr/Next"));
        Assert.Equal(1, CompleteSceneNum.GetCompleteScene(15));
    }

    // ---- 4. crash and fail ----

    [Fact]
    public void TouchingTheWaterOpensTheCrashScreenWhoseCountdownEndsInTheFailScreen()
    {
        Play(0);
        // The crash state hides the HUD and the controls and shows Continue and Exit with a
        // countdown slider.
        TouchWater();
        Assert.Equal(NGUI_EGameState.Collider, State);
        Assert.False(On("MainUI/Mgr") || ControlsShown());
        Assert.True(On("Collider/Mgr/Bg/Continue") && On("Collider/Mgr/Bg/Exit"));
        EngineHost.Run(4f);
        // 4 s into the countdown the slider is 226 to 228 wide; the range allows for frame timing.
        Assert.InRange(Width("Collider/Mgr/Bg/Slider"), 226, 228);
        EngineHost.Run(5.9f);
        // At 9.9 s the crash screen is still up; by 10.05 s it has given way to the fail screen,
        // which stops time.
        Assert.True(On("Collider/Mgr"));
        EngineHost.Run(0.15f);
        Assert.False(On("Collider/Mgr"));
        Assert.Equal(NGUI_EGameState.Fail, State);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(On("Fail/Mgr/Yes") && On("Fail/Mgr/No"));

        // Yes on the fail screen reloads the same level with time running again.
        Click("Fail/Mgr/Yes");
        EngineHost.Run(0.2f);
        Assert.Equal("level01", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ContinueTakes800GoldAndResetsTheExcavatorElseOffersTheShop()
    {
        Play(0);
        Transform excavator = GameObject.Find("Excavator").transform;
        Vector3 start = excavator.position;
        // 799 is one short of the 800 that Continue costs, so the first Continue cannot pay.
        MonoSingleton<GoldNum>.instance.SetGoldNum(799);
        // The excavator is moved onto the water first, so the later check that it is back at its
        // start shows a real reset.
        excavator.position = GameObject.Find("Water").transform.position;
        TouchWater();

        // Short of 800: the buy prompt; buy opens the shop, whose back returns to the crash.
        Click("Collider/Mgr/Bg/Continue");
        Assert.False(On("Collider/Mgr"));
        Assert.True(On("BuyPrompt/Mgr/Buy"));
        Assert.Equal(799, MonoSingleton<GoldNum>.instance.GetGoldNum());
        Click("BuyPrompt/Mgr/Buy");
        Assert.False(On("BuyPrompt/Mgr"));
        Assert.Equal("799", Text("GoldShop/Gold/Num"));
        Click("GoldShop/Back");
        Assert.False(On("GoldShop"));
        Assert.True(On("Collider/Mgr/Bg/Continue"));
        // Continue and then Cancel on the buy prompt lead back to the crash screen, where the time
        // scale is 1, unlike on the fail screen.
        Click("Collider/Mgr/Bg/Continue");
        Click("BuyPrompt/Mgr/Cancel");
        Assert.True(On("Collider/Mgr/Bg/Continue"));
        Assert.Equal(1f, Time.timeScale);
        // A completed payment resumes the race; then a second crash.
        MonoSingleton<GameUI_Collider>.instance.payComplete();
        Assert.Equal(NGUI_EGameState.InGame, State);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(On("Collider/Mgr"));
        TouchWater();

        MonoSingleton<GoldNum>.instance.SetGoldNum(800);
        Click("Collider/Mgr/Bg/Continue");
        // With exactly 800, Continue spends all of it, leaving 0 saved, and puts the excavator
        // back where Play left it.
        Assert.Equal(0, EncryptPref.GetInt("GoldNum", -1));
        Assert.Equal(start, excavator.position);
        Assert.Equal(NGUI_EGameState.InGame, State);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(On("Collider/Mgr"));
        Assert.True(On("MainUI/Mgr/Pause") && ControlsShown());
    }

    [Fact]
    public void ExitAndFallGoToTheFailScreenKidWayAndTrialSkipTheCrash()
    {
        Play(0);
        TouchWater();
        Click("Collider/Mgr/Bg/Exit");
        Assert.False(On("Collider/Mgr"));
        Assert.Equal(NGUI_EGameState.Fail, State);
        Click("Fail/Mgr/No");
        EngineHost.Run(1f);
        Assert.Equal("MainScene", Application.loadedLevelName);

        Play(0);
        // A Fall failure skips the crash screen and opens the fail screen directly.
        MonoSingleton<GameUI_Collider>.instance.ShowCollider(EFailType.Fall);
        Assert.False(On("Collider/Mgr"));
        Assert.True(On("Fail/Mgr/Yes"));

        // Two runs: the Kid way with Normal mode, then the Normal way with Trial mode. In each,
        // touching the water leaves play going with no crash or fail screen.
        foreach (bool kid in new[] { true, false })
        {
            Play(0);
            Way.m_currentWay = kid ? EWay.Kid : EWay.Normal;
            GameConfig.m_gameMode = kid ? EGameMode.Normal : EGameMode.Trial;
            TouchWater();
            Assert.False(On("Collider/Mgr") || On("Fail/Mgr"));
            Assert.True(On("MainUI/Mgr/Pause"));
        }
    }

    [Fact]
    public void HittingThePedestrianFailsTheLevelAfter3s()
    {
        Play(15);
        GameObject girl = GameObject.Find("Girl");
        // Body contact sets isDead on her Animator and drops her hat free of her; it is then found
        // at the scene root as /Maozi.
        EngineHost.Collide("OnCollisionEnter", girl, girl.collider, GameObject.Find("Excavator/Body").collider, girl.transform.position);
        Assert.True(girl.GetComponent<Animator>().GetBool("isDead"));
        Assert.NotNull(GameObject.Find("/Maozi"));
        EngineHost.Run(2.9f);
        Assert.False(On("Fail/Mgr"));
        EngineHost.Run(0.2f);
        Assert.True(On("Fail/Mgr/Yes"));
        Assert.Equal(NGUI_EGameState.Fail, State);
    }

    // ---- 5. trial ----

    [Fact]
    public void TrialRunsTwentySecondsThenOffersAnUnlockBillingDoesNotGrant()
    {
        // Only Start here: the trial is reached from the cover through the mode board, not through
        // Enter.
        Start();
        Click("Cover/Btns/Start");
        EngineHost.Run(1.5f);
        // The card's name starts with a space, as the scene names it. Its Trial marker is off, and
        // TrialClick is called directly with a null argument.
        Mode card = GameObject.Find(" mode 1").GetComponent<Mode>();
        Assert.False(On(" mode 1/Trial"));
        card.TrialClick(null);
        EngineHost.Run(0.2f);
        // The trial loads level00mini, with the small excavator and its FloorOffer.
        Assert.Equal("level00mini", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Excavator_Small/FloorOffer"));

        // Every trial starts with the help; its return goes straight to play.
        EngineHost.Run(6f);
        Click("Help/Mgr/Return");
        Assert.Equal(NGUI_EGameState.InGame, State);
        Assert.False(On("TaskBoard/Mgr"));
        Assert.False(On("MainUI/Mgr/Task"));
        // After 19.8 s of play nothing shows yet; by 20.1 s the unlock board is up, with time
        // stopped and the controls hidden.
        EngineHost.Run(19.8f);
        Assert.False(On("Trial/Mgr"));
        EngineHost.Run(0.3f);
        Assert.True(On("Trial/Mgr/Bg/Unlock") && On("Trial/Mgr/Bg/Exit"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(ControlsShown());

        // Unlock asks for billing, which grants nothing: excavator 1 stays unowned and the board
        // stays up.
        Click("Trial/Mgr/Bg/Unlock");
        EngineHost.Run(1f);
        Assert.Equal(0, MonoSingleton<ExcavatorOwn>.instance.GetExcavator(1));
        Assert.True(On("Trial/Mgr"));
        Click("Trial/Mgr/Bg/Exit");
        EngineHost.Run(1f);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    // ---- 6. prestige during play ----

    [Fact]
    public void PrestigesAreAwardedOnceSavedScoredAndPoppedUpOneAtATime()
    {
        Play(0);
        GamePrestige prestige = MonoSingleton<GamePrestige>.instance;
        // Three updates: 150 m of moving passes 100, digging 3 earns its award, and 10 m more
        // earns nothing new. Setting the gold to 100001 then passes the 100000 award.
        prestige.UpdateData(new PrestigeData { m_category = PrestigeCategory.MoveDistance, m_distance = 150f });
        prestige.UpdateData(new PrestigeData { m_category = PrestigeCategory.WaTuHowMuch, m_amount = 3f });
        prestige.UpdateData(new PrestigeData { m_category = PrestigeCategory.MoveDistance, m_distance = 10f });
        MonoSingleton<GoldNum>.instance.SetGoldNum(100001);
        // 20 + 20 + 100 are the scores of the three awards.
        Assert.Equal(20 + 20 + 100, PrestigeScore.GetPrestigeScore());
        Assert.Equal(1, EncryptPref.GetInt("PrestigeIsShow" + (int)EPrestige.Move100, 0));
        // The total is saved when it earns an award.
        Assert.Equal(160f, MonoSingleton<MoveDistance>.instance.m_distance);
        // The total in memory is 160, but the saved value stays 150, from the update that earned
        // Move100.
        Assert.Equal(150f, EncryptPref.GetFloat("MoveDistance", 0f));

        // One pop-up at a time: the first stays 2 s, the next ones 1 s; HUD buttons wait.
        EngineHost.Step();
        Assert.Equal("移动距离达到100M。", Text("Prestige/Mgr/Background/Content"));
        Assert.Equal("+20", Text("Prestige/Mgr/Background/Score"));
        Assert.False(GameObject.Find("MainUI/Mgr/Pause").collider.enabled);
        EngineHost.Run(2.05f);
        Assert.Equal("挖掘3方泥土。", Text("Prestige/Mgr/Background/Content"));
        EngineHost.Run(1.05f);
        Assert.Equal("获得100000金币。", Text("Prestige/Mgr/Background/Content"));
        EngineHost.Run(1.05f);
        Assert.False(On("Prestige/Mgr"));
        Assert.True(GameObject.Find("MainUI/Mgr/Pause").collider.enabled);

        // Play time passing 10 minutes, and the fifth completed level.
        MonoSingleton<SceneTime>.instance.m_time = 599.9f;
        EngineHost.Run(0.2f);
        Assert.Equal(1, EncryptPref.GetInt("PrestigeIsShow" + (int)EPrestige.Time10m, 0));
        // Four completed levels are saved, and one more completion makes five.
        CompleteSceneNum.SetCompleteSceneNum(4);
        MonoSingleton<GameTask>.instance.CompleteTask(0);
        EngineHost.Run(3.1f);
        Assert.Equal(1, EncryptPref.GetInt("PrestigeIsShow" + (int)EPrestige.Complete5, 0));
        // 140 from before, plus 20 and 20 for the two new awards.
        Assert.Equal(140 + 20 + 20, PrestigeScore.GetPrestigeScore());
    }

    // ---- the rules ----

    [Fact]
    public void GetTaskListsOneTaskForLevels0To15AndNoneBeyond()
    {
        Play(0);
        // GetTask reads GameConfig.m_currentIndex, so each index is set before the call.
        for (int i = 0; i <= 16; i++)
        {
            GameConfig.m_currentIndex = i;
            ArrayList tasks = MonoSingleton<GameTask>.instance.GetTask();
            Assert.Equal(i < 16 ? 1 : 0, tasks.Count);
        }
        GameConfig.m_currentIndex = 4;
        // Index 4 is level 5, the truck-filling level of the earlier test.
        Assert.Equal(TaskCategory.FillCar, ((TaskData)MonoSingleton<GameTask>.instance.GetTask()[0]).m_category);
    }

    [Fact]
    public void StarBandsAreHalfOpenAtTheirEdgesAndTheBestStarsAreKept()
    {
        Play(0);
        // par is row 0, column 0 of StarConfig; columns 1 to 4 are factors whose product with par
        // gives each band's edge.
        float par = StarConfig.m_starConfig[0, 0];
        // Each band's lower edge earns that band; just below it earns the next star.
        for (int band = 1; band <= 4; band++)
        {
            float edge = par * StarConfig.m_starConfig[0, band];
            Assert.Equal(band, Rate(edge));
            // Band 1 at its edge gives 1 star and 0.01 s under it gives 2; band 4 at its edge
            // gives 4 and just under gives 5.
            Assert.Equal(band + 1, Rate(edge - 0.01f));
        }
        // A 1-star run after the 5-star one keeps the 5.
        Assert.Equal(1, Rate(par * StarConfig.m_starConfig[0, 1] + 1f));
        Assert.Equal(5, EncryptPref.GetInt("MiddleScene0", 0));
        Assert.Equal(5, MonoSingleton<GameStars>.instance.GetNormalSceneStars(0));

        // A result that lifts the total from 78 past 80 earns the 80-star award.
        GameStars stars = MonoSingleton<GameStars>.instance;
        // Sets the stars in memory to 78: level 0 at 0, 15 levels at 5 makes 75, and 3 on the mini
        // level. A 5-star run on level 0 then lifts the total to 83, past 80.
        stars.m_middleSceneStars[0] = 0;
        for (int i = 1; i < 16; i++) stars.m_middleSceneStars[i] = 5;
        stars.m_miniSceneStars[0] = 3;
        Assert.Equal(5, Rate(par * StarConfig.m_starConfig[0, 4] - 0.01f));
        Assert.Equal(1, MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow((int)EPrestige.Stars80));
    }

    // Rates a finished run of that time; the stars the finish screen lights.
    static int Rate(float time)
    {
        // CalStars reads this time, so it is written first; counting only m_upStars gives 0 to 5.
        MonoSingleton<SceneTime>.instance.m_currentSceneTime = time;
        MonoSingleton<GameTask>.instance.CalStars();
        int on = 0;
        foreach (GameObject star in MonoSingleton<GameUI_Finish>.instance.m_upStars)
        {
            if (star.GetComponent<UISprite>().spriteName == "Task-StarOn") on++;
        }
        return on;
    }

    [Fact]
    public void GoldIsParTimeOverTimeTimesTheLevelsRateTimes100Truncated()
    {
        Play(4);
        int before = MonoSingleton<GoldNum>.instance.GetGoldNum();
        // 30 s on level 5 (index 4); its gold is added to what was held before.
        MonoSingleton<SceneTime>.instance.m_currentSceneTime = 30f;
        MonoSingleton<GameTask>.instance.CalStars();
        // 80 / 30 * 1.1 * 100 = 293.3
        Assert.Equal(before + 293, EncryptPref.GetInt("GoldNum", 0));
        Assert.Equal("293", Text("Finish/Mgr/Gold/Label"));
        // Level 1: 10 s earns 40, and ten times the time, 100 s, earns a tenth of it, 4.
        GameConfig.m_currentIndex = 0;
        Assert.Equal(40, GoldConfig.GetGoldNum(10f));
        Assert.Equal(4, GoldConfig.GetGoldNum(100f));
    }

    [Fact]
    public void PrestigeTiersAreAwardedFromTheirThresholdsEvenWhenPassedAtOnce()
    {
        Play(0);
        GamePrestige prestige = MonoSingleton<GamePrestige>.instance;
        // 90 -> 600 passes Move100 and reaches Move500: both are awarded.
        prestige.UpdateData(new PrestigeData { m_category = PrestigeCategory.MoveDistance, m_distance = 90f });
        Assert.Equal(0, PrestigeScore.GetPrestigeScore());
        prestige.UpdateData(new PrestigeData { m_category = PrestigeCategory.MoveDistance, m_distance = 510f });
        Assert.Equal(1, MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow((int)EPrestige.Move100));
        Assert.Equal(1, MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow((int)EPrestige.Move500));
        // Exactly 50000 reaches the top tier; digging 5000 at once earns Dig50 and Dig500.
        prestige.UpdateData(new PrestigeData { m_category = PrestigeCategory.MoveDistance, m_distance = 50000f - 600f });
        Assert.Equal(1, MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow((int)EPrestige.Move5000));
        Assert.Equal(1, MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow((int)EPrestige.Move50000));
        prestige.UpdateData(new PrestigeData { m_category = PrestigeCategory.WaTuHowMuch, m_amount = 5000f });
        Assert.Equal(1, MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow((int)EPrestige.Dig500));
        Assert.Equal(1, MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow((int)EPrestige.Dig50));
        // Gold: exactly 100000 is short of the award (100001 earns it, in the job's test).
        MonoSingleton<GoldNum>.instance.SetGoldNum(100000);
        Assert.Equal(0, MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow((int)EPrestige.Gold100000));
    }
}
