/*
 * Hat piece of an AI person. Touching Ground or Terrain reports MaoziDiaoDi to the root
 * AIPersonController. Contact with the Player layer detaches the hat into a free, gravity-driven
 * body.
 */
using UnityEngine;

public class MaoziCollider : MonoBehaviour {

	private AIPersonController aiPersonController;
	
	void Awake () {
		// The hat must be under the person's root at Awake. The cached controller is kept after
		// the hat is detached.
		aiPersonController = transform.root.GetComponent<AIPersonController>();
	}

	void OnCollisionEnter( Collision collisionInfo ){
		foreach (ContactPoint contact in collisionInfo.contacts) {
			if ( contact.otherCollider.transform.root.gameObject.layer == LayerMask.NameToLayer("Ground")
			    || contact.otherCollider.transform.root.gameObject.layer == LayerMask.NameToLayer("Terrain") ) {
				aiPersonController.MaoziDiaoDi();
			}
		}
	}

	void OnCollisionStay ( Collision collisionInfo ){
		foreach (ContactPoint contact in collisionInfo.contacts) {
			
			if ( contact.otherCollider.transform.root.gameObject.layer == LayerMask.NameToLayer("Player")
			    || contact.thisCollider.transform.root.gameObject.layer == LayerMask.NameToLayer("Player") ) {
				SeparationWithRoot();
			}
		}
	}

	public void SeparationWithRoot () {
		// Unparenting first lets the now non-kinematic body move in world space.
		transform.parent = null;
		transform.rigidbody.useGravity = true;
		transform.rigidbody.isKinematic = false;
	}
}
