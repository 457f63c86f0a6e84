// Stand-in for the iTween plug-in's iTweenPath: a named path of world-space nodes placed in a scene.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    static List<iTweenPath> s_paths = new List<iTweenPath>();

    protected void Awake()
    {
        s_paths.Add(this);
    }

    // The nodes of the path of that name (any case, as iTween) on a live, active object; null if none.
    public static Vector3[] GetPath(string requestedName)
    {
        s_paths.RemoveAll(p => p == null);
        foreach (iTweenPath path in s_paths)
        {
            if (path.gameObject.activeInHierarchy && path.enabled
                && string.Equals(path.pathName, requestedName, System.StringComparison.OrdinalIgnoreCase))
            {
                return path.nodes.ToArray();
            }
        }
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }
}
