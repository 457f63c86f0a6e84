/*
 * Casts three forward rays from the left, centre and right sensor transforms to detect obstacles
 * within detectionDistance. Each Have property casts a fresh ray every time it is read and stores
 * the hit. HitL, HitC and HitR therefore only reflect the last read of the matching property. A
 * hit on a trigger collider counts as no obstacle.
 */
using UnityEngine;

public class AICarSensors : MonoBehaviour {
	//左传感器
	public Transform sensor_Left;
	//中传感器
	public Transform sensor_Center;
	//右传感器
	public Transform sensor_Right;

	public float detectionDistance = 15;
	//是否有方向
	public bool directionHave;
	//行驶方向
	public Transform directionMove;

	//检测碰撞层级
	public LayerMask DetectionLayer;
	private float detectionDistanceTemp;
	
	//检测碰撞
	private RaycastHit hitL;
	public RaycastHit HitL{
		get{
			return hitL;
		}
	}
	private RaycastHit hitC;
	public RaycastHit HitC{
		get{
			return hitC;
		}
	}
	private RaycastHit hitR;
	public RaycastHit HitR{
		get{
			return hitR;
		}
	}

	//左传感器
	private bool leftHave;
	public bool LeftHave{
		get{
			// Arguments are evaluated left to right, so GetForward refreshes detectionDistanceTemp
			// before it is passed as the ray length.
			return isHavaSomeThing( sensor_Left.position, GetForward( sensor_Left ), out hitL , detectionDistanceTemp, DetectionLayer );
		}
	}
	//中传感器
	private bool centerHave;
	public bool CenterHave{
		get{
			return isHavaSomeThing( sensor_Center.position, GetForward( sensor_Center ), out hitC , detectionDistanceTemp, DetectionLayer );
		}
	}
	//右传感器
	private bool rightHave;
	public bool RightHave{
		get{
			return isHavaSomeThing( sensor_Right.position, GetForward( sensor_Right ), out hitR , detectionDistanceTemp, DetectionLayer );
		}
	}

	void Start () {
		// Replaces whatever mask was set in the inspector with these five named layers.
		DetectionLayer = (1<<LayerMask.NameToLayer("Default")) | (1<<LayerMask.NameToLayer("Soil"))
			| (1<<LayerMask.NameToLayer("Player")) | (1<<LayerMask.NameToLayer("ATCollider"))
			| (1<<LayerMask.NameToLayer("ProFlare"));
	}

	private Vector3 GetForward ( Transform trans ) {
		Vector3 foward;
		float vSpeed=0;
		vSpeed = Vector3.Dot( sensor_Center.root.rigidbody.velocity, sensor_Center.forward );
		vSpeed *= 3.6f;

		detectionDistanceTemp = detectionDistance;
		// The ray's reach comes from the distance argument. The vector's length matters for
		// Debug.DrawRay, which draws the vector at its full cast length.
		foward = trans.TransformDirection(Vector3.forward) * detectionDistanceTemp;
		return foward;
	}

	//射线碰撞传感器
	private bool isHavaSomeThing ( Vector3 position, Vector3 direction, out RaycastHit hit, float detectionDistance, LayerMask detectionLayer) {
		Debug.DrawRay (position, direction, Color.red);
		if ( Physics.Raycast (position, direction, out hit , detectionDistance, detectionLayer ) ){
			// Raycast reports only the closest hit. If that hit is a trigger, the result is false
			// even when a solid object lies behind it.
			if ( !hit.collider.isTrigger ) {
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}

	void OnDrawGizmos () {
		if ( Application.isPlaying ) {
			// During play, draws a 10-unit blue line along the child named "Direction".
			Transform DirectionTran = transform.FindChild("Direction");
			Vector3 DirectionForward = DirectionTran.TransformDirection(Vector3.forward) * 10;
			Debug.DrawRay (DirectionTran.position, DirectionForward, Color.blue);
		}
	}

}
