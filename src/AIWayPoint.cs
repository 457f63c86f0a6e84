/*
 * Hides the waypoint's renderer, sets its collider's trigger flag from useTrigger, records its
 * sibling index, and exposes a per-point wait time and maximum speed.
 */
using UnityEngine;

public class AIWayPoint : MonoBehaviour {

	public float aiCarWaitTime;
	public bool useTrigger = true;

	//要设置AICar的最大速度
	public float aiCarMaxSpeed = 30;

	private int intNumber;
	public int IntNumber {
		get {
			return intNumber;
		} set {
			intNumber = value;
		}
	}
	
	void Awake () {
		
		if (renderer) {
			renderer.enabled = false;
		}
		
		Collider waypointTrigger = gameObject.collider;
		if (waypointTrigger) {
			waypointTrigger.isTrigger = useTrigger;
		}


		int AICarWayCount = transform.parent.childCount;
		for (int i=0; i<AICarWayCount; i++) {
			if( transform.parent.GetChild (i) == transform ){
				IntNumber = i;
			}
		}
	}

}
