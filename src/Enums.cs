/// <summary>
/// Vehicle mode; the number is the row of Ways.m_ways and the ExcavatorOwn index.
/// </summary>
public enum EMode
{
    Normal = 0,
    Mini = 1,
    Huge = 2,
}

/// <summary>
/// Route; the number indexes Way.m_waysCN/m_waysEN and the Ways columns.
/// </summary>
public enum EWay
{
    Normal = 0,
    Fun = 1,
    Kid = 2,
}

/// <summary>
/// Which board of the task panel is up.
/// </summary>
public enum ETask
{
    Mode,
    Way,
    Task,
}

/// <summary>
/// Normal is 0 so that GameConfig.m_gameMode starts as Normal.
/// </summary>
public enum EGameMode
{
    Normal = 0,
    Trial,
}

public enum GameLanguage
{
    CN,
    EN,
}

public enum NGUI_EGameState
{
    None,
    Cover,
    Task,
    Garage,
    Prestige,
    Loading,
    Cruise,
    InGame,
    Help,
    TaskBoard,
    Pause,
    Collider,
    Fail,
    Finish,
}

public enum SoundEnum
{
    Button,
    Fail,
    Star,
    TaskComplete,
    TypeWriter,
    Finish,
}

public enum EFailType
{
    Collider,
    CanNotMove,
    Fall,
}

public enum PrestigeCategory
{
    None,
    CompleteScene,
    CompleteSceneAll,
    GameTime,
    GetStars80,
    Gold,
    MoveDistance,
    WaTuHowMuch,
}

/// <summary>
/// The 26 prestiges, 0..25 in the order PrestigeItemConfig adds them; the number is the
/// PrestigeIsShow slot and save key, so it must stay below 30.
/// </summary>
public enum EPrestige
{
    Complete10 = 0,
    Complete100 = 1,
    Complete20 = 2,
    Complete5 = 3,
    Complete50 = 4,
    CompleteAll = 5,
    Dig10 = 6,
    Dig20 = 7,
    Dig3 = 8,
    Dig5 = 9,
    Dig50 = 10,
    Dig500 = 11,
    Gold100000 = 12,
    Move100 = 13,
    Move1000 = 14,
    Move2000 = 15,
    Move500 = 16,
    Move5000 = 17,
    Move50000 = 18,
    Stars80 = 19,
    Time10m = 20,
    Time1h = 21,
    Time2h = 22,
    Time30m = 23,
    Time50h = 24,
    Time5h = 25,
}

public enum TaskCategory
{
    None,
    MoveToSpecifyPoint,
    WaTuHowMuch,
    FillCar,
    ConnectTwoPool,
    GetALLObjectsInPool,
    FindWaterSource,
}

/// <summary>
/// What the on-screen controls drive: the tracks (MOVE) or the arm (DIG).
/// </summary>
public enum ControlState
{
    MOVE,
    DIG,
}

/// <summary>
/// Leaderboards reported through GameCenter.reportScore.
/// </summary>
public enum GameCenterScore
{
    Level,
    Star,
    Time,
    Coin,
}
