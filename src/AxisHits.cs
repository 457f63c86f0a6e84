using UnityEngine;

public class AxisHits : MonoBehaviour {
	/// <summary>
	/// Static and shared by all instances, so any one exit clears the flag for all.
	/// </summary>
	public static bool isTrigged = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/*------------------进入游戏物体*/
	void OnTriggerStay (Collider other) {
		isTrigged = true;
	}

	/*------------------离开游戏物体*/
	void OnTriggerExit (Collider other) {
		isTrigged = false;
	}
}
