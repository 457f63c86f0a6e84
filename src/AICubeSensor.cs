/*
 * Trigger volume that sets IsTriggeredSomeThing while any collider outside four excluded layers
 * stays inside. It remembers the last such object and clears the flag only when that object exits.
 */
using UnityEngine;

public class AICubeSensor : MonoBehaviour {
	//检测物体进入标志
	public bool IsTriggeredSomeThing;
	private GameObject gameobjectTmp;

	void Start () {
		transform.collider.isTrigger = true;
		IsTriggeredSomeThing = false;
	}

	void OnTriggerStay (Collider collider) {
		if(collider.gameObject.layer != LayerMask.NameToLayer("Ground")
		   && collider.gameObject.layer != LayerMask.NameToLayer("Terrain")
		   && collider.gameObject.layer != LayerMask.NameToLayer("Default")
		   && collider.gameObject.layer != LayerMask.NameToLayer("IsTrigger")
		   ){
			IsTriggeredSomeThing = true;
			gameobjectTmp = collider.gameObject;
		}
	}
	
	void OnTriggerExit (Collider collider) {

		// With several objects inside, only the last one reported by OnTriggerStay clears the flag
		// when it leaves.
		if( gameobjectTmp == collider.gameObject ){
			IsTriggeredSomeThing = false;
		}
	}

}
