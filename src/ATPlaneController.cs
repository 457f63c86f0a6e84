/*
 * Turns this object to face the given target whenever LookAtTarget is called.
 */
using UnityEngine;

public class ATPlaneController : MonoBehaviour {
	public void LookAtTarget ( Transform target ) {
		transform.LookAt( target );
	}
}
