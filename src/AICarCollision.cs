using UnityEngine;

/// <summary>
/// AI车碰撞检测类，场景中的某些触发器会给AI车发命令
/// </summary>
public class AICarCollision : MonoBehaviour {
	private AICarController aiCarController;
	
	void Awake () {
		aiCarController = transform.GetComponent<AICarController>();
	}
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
	void OnTriggerEnter(Collider other) {
		AIWayPoint aiWayPoint = other.GetComponent<AIWayPoint>();
		if(aiWayPoint) {
			// Entering a waypoint trigger hands its target index, speed limit and wait time to the
			// controller.
			aiCarController.SetAIWayPointInfo(aiWayPoint);
		}
	}
}
