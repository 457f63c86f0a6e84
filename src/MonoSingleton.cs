using UnityEngine;

/// <summary>
/// Base of the game's singletons: instance returns the registered one, else the one in the
/// scene, else a new one on its own object named after the type.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T m_instance;

    public static T instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = (T)FindObjectOfType(typeof(T));
            }
            if (m_instance == null)
            {
                m_instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// The live instance or null; never creates one.
    /// </summary>
    public static T GetInstance()
    {
        if (m_instance == null)
        {
            return null;
        }
        return m_instance;
    }

    // Registers every time: scenes are rebuilt on each load while the static survives.
    public void Awake()
    {
        m_instance = this as T;
    }

    public void Start()
    {
    }
}
