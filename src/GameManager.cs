using UnityEngine;

/// <summary>
/// Per-level task hub: turns progress reports from the level's objects into task board progress
/// and task completion.
/// </summary>
public class GameManager : MonoSingleton<GameManager>
{
    public static GameManager Instance()
    {
        return instance;
    }

    /// <summary>
    /// The board shows at most 100%; a full truck completes its task once (AITrunkCarriage stops
    /// reporting after it is full).
    /// </summary>
    public void updateFillCar(int taskIndex, float ratio)
    {
        MonoSingleton<GameUI_TaskBoard>.instance.AddContentToTaskItem(taskIndex, Mathf.Min(ratio, 1.0f));
        if (ratio >= 1.0f)
        {
            MonoSingleton<GameUI_MainUI>.instance.SetTaskPromptContentAndPlayTween(taskIndex);
            MonoSingleton<GameTask>.instance.CompleteTask(taskIndex);
        }
    }
}
