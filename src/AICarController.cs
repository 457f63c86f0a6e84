/*
 * Drives an AI car along an ordered list of waypoint transforms, setting brake and steer inputs on
 * an AICarEngine each frame. Awake caches components, sets the rigidbody centre of mass from a
 * "CenterOfMass" child and, in autoDriver mode, fills the waypoint list from the children of a
 * waypoint parent. Update brakes while the car is not started, while a wait timer runs or when
 * sensors report a near obstacle. Otherwise it aims a direction transform at the current waypoint
 * and turns the signed angle into a steer value between -1 and 1. SetAIWayPointInfo moves the
 * target index on, and at the end of a non-looping route the car stops, then is destroyed or later
 * moved back to the first waypoint.
 */
using UnityEngine;
using System.Collections;

public class AICarController : MonoBehaviour {
	
	public enum AICarMode{
		autoDriver,fixedDriver
	}
	
	private AICarEngine aiCarEngine;
	private AICarSensors aiCarSensors;
	private AICubeSensor aiCubeSensor;
	
	private ArrayList waypoints;
	public Transform waypointsName;
	private int currentWpNum;
	private int wpBegin;
	
	public Transform centerOfTransform;
	public Transform directionMode;
	public Transform sensorCenter;
	
	public float AiCarWaitTime;
	public bool isBegin = true;
	private bool isBeginTemp = true;
	public AICarMode aiCarMode;

	public bool b_isLoop;
	private bool isWait;
	private Vector3 reSetPosition;        // The car's initial position.
	private Quaternion reSetRotation;     // The car's initial rotation.
	private float minWaitDistance = 10f;
	public bool b_isGoBack = true;
	public float goBackTime = 5f;
	private bool isGoBack;

    private bool isWaitForGoBack;

	public void SetIsWait(bool b){
		isWait = b;
	}
	
	void Awake () {
		aiCarEngine = GetComponent<AICarEngine>();
		aiCarSensors = GetComponent<AICarSensors>();
		
		// When there is no "SensorCube" child, aiCubeSensor stays null and ObstaclesDetection
		// skips the cube check.
		if(transform.FindChild("SensorCube")){
			aiCubeSensor = transform.FindChild("SensorCube").GetComponent<AICubeSensor>();
		}
		
		
		if(!centerOfTransform) {
			centerOfTransform = gameObject.transform.Find("CenterOfTransform");
		}
		Vector3 centerOfTransformPos = gameObject.transform.FindChild("CenterOfMass").localPosition;
		rigidbody.centerOfMass = centerOfTransformPos;
		
		if (!directionMode) {
			directionMode = gameObject.transform.Find("Direction");
		}
		
		// In autoDriver mode with no parent assigned, the scene object "AI_WayPoints" is looked up
		// by name.
		switch(aiCarMode) {
		case AICarMode.autoDriver :
			if (!waypointsName) {
				if(GameObject.Find("AI_WayPoints")){
					waypointsName = GameObject.Find("AI_WayPoints").transform;
					AddWayPointName(waypointsName);
				}
			}
			else {
				AddWayPointName(waypointsName);
			}
		break;
		case AICarMode.fixedDriver :
		break;
		}
		
		
		reSetPosition = transform.position;
		reSetRotation = transform.rotation;
		isBeginTemp = isBegin;
	}
	
	void Update () {
		
		// Without a waypoint parent the car gets no brake or steer input at all.
		if(!waypointsName)  {
			return;
		}
		
		if(isBegin) {
			aiCarEngine.BrakeInput = 0.0F;
		}
		else {
			aiCarEngine.BrakeInput = 1.0F;
			return;
		}
		
		// The timer counts down by frame time, so a wait of 2 at 50 frames per second brakes for
		// about 100 frames.
		if(AiCarWaitTime > 0f) {
			isWait = true;
			AiCarWaitTime -= Time.deltaTime;
		}else {
			if(isBegin) {
				isWait = false;
			}
			else {
				isWait = true;
			}
		}
		
		// This runs after the timer logic, so it can only turn waiting on, never off.
		ObstaclesDetection();
		
		if(isWait) {
			aiCarEngine.BrakeInput = 1.0F;
			return;
		}
		else {
			aiCarEngine.BrakeInput = 0.0F;
		}
		
		if(isWaitForGoBack)
		{
			aiCarEngine.BrakeInput = 1.0F;
			return;
		}
		
		// The isWaitForGoBack flag returns early on later frames, so goBack is scheduled only
		// once.
		if(currentWpNum >= waypoints.Count || isGoBack) {
			if(b_isLoop) {
				currentWpNum = 0;
			}
			else {
				float sp = Vector3.Dot(rigidbody.velocity, transform.forward);
				if(sp > 0.2f)
				{
					aiCarEngine.BrakeInput = 1f;
				}
				else if(!b_isGoBack)
				{
					Destroy(gameObject);
				}
				else
				{
					isWaitForGoBack = true;
					InvokeRepeating("goBack",goBackTime,1f);
				}
				return;
			}
		}
		
		Transform waypoint = (Transform)waypoints[currentWpNum];
		
		if(!waypoint) {
			Debug.Log("AI 汽车没有找到目标点");
		}
		
		directionMode.LookAt(waypoint);
		sensorCenter.LookAt(waypoint);
		
		float offset = calcDirectionOffset();
		
		// Steering is normalised by steerMax: with steerMax 30, an angle of 15 gives 0.5, and 45
		// or -45 clamp to 1 or -1.
		if(Mathf.Abs(offset) < aiCarEngine.steerMax) {
			offset /= aiCarEngine.steerMax;
		}
		else if(offset > 0){
			offset = 1;
		}
		else {
			offset = -1;
		}
		
		aiCarEngine.SteerInput = offset;
	}

	/// <summary>
	/// Adds the way point.
	/// </summary>
	/// <param name='waypointNode'>
	/// Waypoint node.
	/// </param>
	void AddWayPointName(Transform waypointNode) {
		if(!waypointNode) {
			Debug.LogError("waypointNode is null~~~~!!!");
			return;	
		}
		
		waypoints = new ArrayList();
		
		int childCount = waypointNode.childCount;
		
		for(int i=0;i<childCount;i++)
		{
			Transform waypoint = waypointNode.GetChild(i);
			waypoints.Add(waypoint);
		}
		
		
	    currentWpNum = wpBegin;
	}
	
	void goBack()
	{
		// Cancelling the repeating invoke makes goBack run only once per schedule.
		CancelInvoke();
		aiCarEngine.BrakeInput = 0;
		// The car is put on waypoint 0 facing waypoint 1, so waypoint 1 becomes the next target;
		// this needs at least two waypoints.
		currentWpNum = 1;
		goBackStart();
		isWaitForGoBack = false;
	}
		
	void goBackStart() {
		Transform waypoint = (Transform)waypoints[0];
		gameObject.transform.position = waypoint.position;
		Transform tr = (Transform)waypoints[1];
		directionMode.LookAt(tr);
		float offset = calcDirectionOffset();
		gameObject.transform.Rotate(0,offset,0);
		isGoBack = false;
	}
	
	
	/// <summary>
	/// World forward is expressed in each transform's local frame and Y is dropped, because
	/// Vector2.Angle is unsigned (0 to 180). The cross term sets the sign: v1=(0,1) and v2=(1,0)
	/// give cross 1, so the result is -90.
	/// </summary>
	float calcDirectionOffset() {
		Vector3 dir1 = centerOfTransform.InverseTransformDirection(Vector3.forward);
		Vector3 dir2 = directionMode.InverseTransformDirection(Vector3.forward);
		
		Vector2 v1 = Vector2.zero;
		Vector2 v2 = Vector2.zero;
		
		v1.x = dir1.x;
		v1.y = dir1.z;
		
		v2.x = dir2.x;
		v2.y = dir2.z;
		
		float angle = Vector2.Angle(v1,v2);
		float cross = v2.x * v1.y - v1.x * v2.y;
		if(cross > 0){
			angle = -angle;
		}
		
		return angle;
	}
	
	public float calcDistance(Transform _waypoint) {
		return Vector3.Distance(centerOfTransform.position,_waypoint.position);
	}
	
	/// <summary>
	/// Sets the AI way point info.
	/// </summary>
	/// <param name='aiWayPoint'>
	/// Ai way point.
	/// </param>
	public void SetAIWayPointInfo(AIWayPoint aiWayPoint) {
		// The target becomes the waypoint after the one just triggered, and its speed cap and wait
		// time are applied.
		currentWpNum = aiWayPoint.IntNumber + 1;
		aiCarEngine.maxSpeed = aiWayPoint.aiCarMaxSpeed;
		AiCarWaitTime = aiWayPoint.aiCarWaitTime;
	}
	
	/// <summary>
	/// 障碍物检测
	/// </summary>
	public void ObstaclesDetection() {
		// Only the first of left, right and centre that reports a hit has its distance tested
		// against minWaitDistance (10).
		if(aiCarSensors.LeftHave) {
			if(aiCarSensors.HitL.distance < minWaitDistance) {
				isWait = true;
			}
		}else if(aiCarSensors.RightHave) {
			if(aiCarSensors.HitR.distance < minWaitDistance) {
				isWait = true;
			}
		}else if(aiCarSensors.CenterHave) {
			if(aiCarSensors.HitC.distance < minWaitDistance) {
				isWait = true;
			}
		}
		
		if(aiCubeSensor) {
			if(aiCubeSensor.IsTriggeredSomeThing) {
				isWait = true;
			}
		}
	}
	
	public void Reset()
	{
		// Reset teleports the car to the first waypoint at once, through the same path as the
		// delayed go-back.
		goBack();
		
	}
	
}
