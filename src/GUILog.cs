using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Debug log kept in the game: each line is stored and written to the console.
/// </summary>
public class GUILog : MonoSingleton<GUILog>
{
    public List<string> m_lines = new List<string>();

    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }

    public void Log(string line)
    {
        m_lines.Add(line);
        Debug.Log(line);
    }
}
