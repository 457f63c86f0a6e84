/*
 * Marks a person waypoint by its sibling index. An AICar-layer object with an AIPersonController
 * that enters or stays in its trigger is told to aim at index IntNumber+1 and to take on this
 * point's speed.
 */
using UnityEngine;

public class AIPersonWayPoint : MonoBehaviour {

	public float speed;
	private int intNumber;
	public int IntNumber {
		get {
			return intNumber;
		} set {
			intNumber = value;
		}
	}
	
	void Awake () {
		int AICarWayCount = transform.parent.childCount;
		for (int i=0; i<AICarWayCount; i++) {
			// Gives a 0-based sibling index, matching a list built in order from the same parent's
			// children.
			if( transform.parent.GetChild (i) == transform ){
				IntNumber = i;
			}
		}
	}

	void Update () {
		// The two moves cancel each other, leaving the position unchanged.
		transform.Translate (new Vector3 (0, 0.0001F, 0));
		transform.Translate (new Vector3 (0, -0.0001F, 0));
	}

	void OnTriggerEnter (Collider collider) {
		if (collider.gameObject.layer == LayerMask.NameToLayer("AICar")) {
			AIPersonController pController =  collider.gameObject.GetComponent<AIPersonController>();
			if( pController ){
				pController.SetAIWayPointInfo( this );
			}
		}
	}

	void OnTriggerStay (Collider collider) {
		if (collider.gameObject.layer == LayerMask.NameToLayer("AICar")) {
			AIPersonController pController = collider.gameObject.GetComponent<AIPersonController>();
			if( pController ){
				pController.SetAIWayPointInfo( this );
			}
		}
	}
}
