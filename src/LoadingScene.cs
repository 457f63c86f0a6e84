/*
 * Loads the scene named by the static curScene asynchronously as soon as this object starts, so
 * curScene must be set beforehand; Update only checks whether loading has begun.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoSingleton<LoadingScene>
{
    public static string curScene;

    AsyncOperation async;

    void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    void Start()
    {
        base.Start();

        async = null;

        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        async = Application.LoadLevelAsync(curScene);

        yield return async;
    }

    public void Update()
    {
        if (async == null)
            return;

        if( ! async.isDone)
        {
        }
    }
}
