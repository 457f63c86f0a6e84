using UnityEngine;

public class Pool : MonoBehaviour
{
    public float m_riseTime = 5.0f;
	// Use this for initialization
	void Start () {
	
	}

    public void BeginRise()
    {
        Vector3[] paths = iTweenPath.GetPath("PoolRise");
        // Moves along the PoolRise path at constant speed over m_riseTime seconds, then calls
        // OnComplete.
        iTween.MoveTo(gameObject, iTween.Hash("path", paths, "time", m_riseTime, "oncomplete", "OnComplete", "easetype", "linear"));
    }
    public void OnComplete()
    {
        // Stars are counted one second after the rise ends.
        MonoSingleton<GameTask>.instance.Invoke("CalStars", 1.0f);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
