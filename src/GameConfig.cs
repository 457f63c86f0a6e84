/*
 * Shared static settings: 16 levels in each mode, which size the GameStars and LevelOpen arrays
 * and bound GameScene.LoadLevel, plus the current level index, game mode and language set while
 * playing.
 */
using UnityEngine;

public static class GameConfig
{
    //当前的关卡们

    public static int m_middleSceneNum = 16;
    public static int m_miniSceneNum = 16;
    public static int m_hugeSceneNum = 16;
    //当前挖掘机的种类
    public static int m_allExcavatorNum = 3;

    //当前的模式数量
    public static int m_modeNum = 3;
    //当前的方式数量
    public static int m_wayNum = 3;

    public static int m_currentIndex;
    public static EGameMode m_gameMode;
    public static GameLanguage m_gameLanguage = GameLanguage.CN; //语言版本
}
