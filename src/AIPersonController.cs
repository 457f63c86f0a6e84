using UnityEngine;
using System.Collections;

/// <summary>
/// Walks a pedestrian along child waypoints through Animator Speed and Direction, and handles being
/// struck (fail) or the hat landing (win).
/// </summary>
public class AIPersonController : MonoBehaviour {
	public Transform wayPointsRoot;
	
	public float maxVelocity = 10f;     // The maximum velocity the player can move 
	public float vstep = 0.1f;          // The stepping size of the velocity when speeding up or slowing down
	public Transform centerOfTransform; // The transform of the cars center, we will use this to compare to our direction
	public Transform directionMode;     // The direction the player should be heading in
	public float direction = 0;

	//帽子
	public Transform maozi;
	private Collider maoziCollider;
	private MaoziCollider maoziColliderScript;
	private Transform maoziParent;

	public AudioClip jiaosheng;

	public float speed = 1;
	public float currentSpeed = 1; // The current speed of the player
	private int n;
	private int m = 10;
	
	private float tempTime;
	private float winTime = 3;
	private float failureTime = 3;

	private FollowCamera followCamera;

	private ArrayList waypoints = new ArrayList(); // This array holds potential waypoints
	private int wpBegin;           // The index of the first waypoint
	private int currentWpNum;      // The current waypoint we are using
	
	private Animator animator;

	public float Speed{
		get{
			return speed;
		}
		set{
			speed = value;
		}
	}

	public float Direction{
		get{ 
			return direction;
		}
		set{
			direction = value;
		}
	}

	private bool isWin;
	private bool isFailure;
	private bool isShowToPersonWin;

	private bool isNoUpdate;
	
	void Awake () {
		// If a wayPointsRoot was not assigned, we look for a game object named AI_WayPoints
		if ( !wayPointsRoot ) {
			// Falls back to a scene object named "AI_WayPoints".
			if( GameObject.Find("AI_WayPoints") ){
				wayPointsRoot = GameObject.Find("AI_WayPoints").transform;
				AddWayPointName(wayPointsRoot);
			}
		}else {
			AddWayPointName(wayPointsRoot);
		}
		
		// Set the current speed
		currentSpeed = speed;

		// Returning here skips the FollowCamera lookup as well, so a pedestrian without a hat also
		// has no camera reference.
		if( !maozi ){
			Debug.LogError("maozi Is Null~~~~~~~!!!");
			return;
		}
		maoziCollider = maozi.collider;
		maoziParent = maozi.parent;
		maoziColliderScript = maozi.GetComponent<MaoziCollider>();

		if( !followCamera ){
			followCamera = GameObject.Find("FollowCamera").GetComponent<FollowCamera>();
		}
	}
	
	void Start () {
		// Get a reference to the animator
		animator = GetComponent<Animator>();
		if(animator == null)
			Debug.LogError ("No animator found:" + gameObject.name);
	}
	
	void Update () {

		if( isNoUpdate ){
			return;
		}
		// After being hit, waits failureTime seconds before showing the fail screen once and
		// freezing this update.
		if( isFailure && !isNoUpdate ){
			tempTime += Time.deltaTime;
			if( tempTime > failureTime ){
				MonoSingleton<GameUI_Fail>.instance.ShowFail();
				isNoUpdate = true;
			}
		}
		// Win needs the hat on the ground and no hit; a hit always takes precedence.
		if(isWin && !isFailure && !isShowToPersonWin && !isNoUpdate ){
			tempTime += Time.deltaTime;
			if( tempTime > winTime ){
				animator.SetBool ("isWin", true);
				isShowToPersonWin = true;
				followCamera.ShowToPersonWin( transform.FindChild("Show"), 5 );
				transform.collider.enabled = false;
			}
		}

		// Eases 2% per frame toward the target speed, so the rate depends on frame rate.
		currentSpeed = Mathf.Lerp (currentSpeed, Speed, 0.02f);
		
		// Past the last waypoint the pedestrian stands still facing that waypoint's rotation; this
		// needs at least one waypoint.
		if( currentWpNum >= waypoints.Count ) {
			animator.SetFloat("Speed", 0f );
			Transform oldTrans = (Transform)waypoints[waypoints.Count-1];
			transform.rotation = oldTrans.rotation;
			return;
		}
		
		Transform wp = (Transform)waypoints[currentWpNum];
		if( !wp ){
			Debug.Log("AI 人物没有找到目标点");
		}
		directionMode.LookAt (wp);
		float directionOffset = calcDirectionOffset ();
		

		Direction = 0;
		// Offset is in degrees; 45 degrees or more maps to full turn, so 22.5 gives 0.5.
		Direction = directionOffset / 45f; 
		if (Direction > 1)
			Direction = 1f;
		if (Direction < -1)
			Direction = -1f;


		// You can set current speed to zero
		if (currentSpeed > maxVelocity)
			currentSpeed = maxVelocity;
		else if (currentSpeed < 0)
			currentSpeed = 0;


		// Update out animator float
		animator.SetFloat("Speed", currentSpeed);
		animator.SetFloat ("Direction", Direction);
	}
	
	// This method builds an array of waypoints from our wayPointsRoot
	private void AddWayPointName(Transform waypointNode) {
		if( !waypointNode ){
			Debug.LogError("waypointNode is null~~~~!!!");
			return ;
		}
		waypoints = new ArrayList ();
		int childCount = waypointNode.childCount;
		for(int i = 0; i < childCount; i++){
			Transform child = waypointNode.GetChild( i );
			waypoints.Add( child );
		}
		// Restarts from wpBegin whenever the list is rebuilt.
		currentWpNum = wpBegin;
	}
	
	// This method attempts to align the transform with the center lane
	// we use the diractionMode as a mobile waypoint that we can move side to side.
	private float calcDirectionOffset() {
		// Use the inverse transform to translate _centerOfTransform.forward into
		// the local space defined by role. 

		Vector3 centerCarDirectionRelative = centerOfTransform.InverseTransformDirection (Vector3.forward);

		// Use the inverse transform to translate _directionMove.forward into the 
		// local space defined by role. 
		Vector3 directionModeRelative = directionMode.InverseTransformDirection (Vector3.forward);

		// The angle between the local direction of the car's center of transform,
		// and the local direction of the direction that we want to travel can be
		// used to determine the direction offset.
		Vector2 vA = Vector2.zero;
		vA.x = centerCarDirectionRelative.x;
		vA.y = centerCarDirectionRelative.z;
		
		Vector2 vB = Vector2.zero;
		vB.x = directionModeRelative.x;
		vB.y = directionModeRelative.z;
		
		
		float directionOffset = Vector2.Angle (vA, vB);
		// Sign of the 2D cross product tells which side the target lies on; a positive value makes
		// the angle negative.
		float DirectionZ = (vB.x * vA.y) - (vA.x * vB.y);
		
		if (DirectionZ > 0) {
			directionOffset = -directionOffset;
		}
		
		return directionOffset;
	}

	void OnCollisionEnter( Collision collisionInfo ){
		foreach (ContactPoint contact in collisionInfo.contacts) {
			// Only contacts on this object's own collider with something whose root is on the
			// Player layer count.
			if ( contact.otherCollider.transform.root.gameObject.layer == LayerMask.NameToLayer("Player") && contact.thisCollider == transform.collider ) {
				// Disabling the collider stops repeat hits, so the failure sequence starts once.
				transform.collider.enabled = false;
				animator.SetBool ("isDead", true);
				maoziColliderScript.SeparationWithRoot();
				NGUITools.PlaySound( jiaosheng, 0.7f, 1);

				isFailure = true;
				followCamera.ShowToPersonDead( transform.FindChild("Show"), 5 );
				break;
			}
		}
	}

	public void SetAIWayPointInfo ( AIPersonWayPoint aiWayPoint ) {
		// Aims for the waypoint after the one touched; at the last one this goes past the end and
		// the pedestrian stops.
		currentWpNum = aiWayPoint.IntNumber + 1;
		Speed = aiWayPoint.speed;
	}
	
	void GameWin () {
		MonoSingleton<GameTask>.instance.CompleteTask ( 0 );
	}

	public void MaoziDiaoDi () {
		isWin = true;
	}



}
