// Stand-in for the Unity engine: Camera (the main camera).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.s_objects)
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    foreach (Component c in go.m_components)
                        if (c is Camera && ((Camera)c).enabled) return (Camera)c;
                }
                return null;
            }
        }
    }
}
