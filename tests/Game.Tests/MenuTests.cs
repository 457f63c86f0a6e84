using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class MenuTests
{
    readonly ITestOutputHelper o;
    public MenuTests(ITestOutputHelper o) { this.o = o; }

    [Fact]
    public void Probe()
    {
        EngineHost.Reset();
        NGUI_PanelManager.m_isFirstLogin = false;
        NGUI_Task.m_currentTask = ETask.Task;
        Mode.m_currentMode = EMode.Normal;
        TaskButton.m_currentMiddleIndex = 9;
        Play.Program.RegisterScenes();
        EngineHost.Load("MainScene");
        EngineHost.Run(1.5f);
        o.WriteLine(Play.Program.Show("UI Root/Task"));
        o.WriteLine(GameObject.Find("UI Root/Task/Mgr/MiddleTaskBoard/ScrollView").transform.localPosition.ToString());
        var g = GameObject.Find("UI Root/Task/Mgr/MiddleTaskBoard/ScrollView/Grid");
        o.WriteLine(g.transform.localPosition + " " + g.GetComponent<UIGrid>().enabled + " p0 " + g.transform.Find("page0").localPosition + " p1 " + g.transform.Find("page1").localPosition);
        NGUI_PanelManager.m_isFirstLogin = true;
        NGUI_Task.m_currentTask = ETask.Mode;
        TaskButton.m_currentMiddleIndex = 0;
    }
}
