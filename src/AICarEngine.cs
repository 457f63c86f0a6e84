/*
 * Drives an AI car through four WheelColliders once per frame in LateUpdate, using steer and brake
 * values that other code writes through the public properties. Throttle is on or off: the rear
 * wheels get the full maxPower torque unless the car is braking or the rear-left wheel's speed,
 * converted to km/h, has reached maxSpeed. After the throttle step, the front wheels and their
 * visual parents are steered, the wheel meshes are spun to match their colliders' rpm, and rear
 * brake torque is applied. Turning CanAutoRun off, or calling SetCanRun(false), halts this loop.
 */
using UnityEngine;

public class AICarEngine : MonoBehaviour {

	public float steerMax = 33;
	public float maxSpeed = 50;
	public float brakeMax = 1000;
	public float maxPower = 300;

	private float currentPower;
	private bool isSet = false;

	private float steerInput;
	public float SteerInput {
		get {
			return steerInput;
		}
		set {
			steerInput = value;
		}
	}
	
	private float motorInput;
	public float MotorInput{
		get{ 
			return motorInput;
		}
		set{
			motorInput = value;
		}
	}
	
	private float brakeInput;
	public float BrakeInput {
		get {
			return brakeInput;
		}
		set {
			// A brake value of exactly 1 sets the isSet latch, and later writes in the same frame
			// are then dropped until LateUpdate clears it. This way a full-brake request can't be
			// overwritten by a softer one.
			if( !isSet ){
				if( value==1 ){
					brakeInput = value;
					isSet = true;
				}else{
					brakeInput = value;
				}
			}
		}
	}

	/***轮胎*/
	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelRL;
	public Transform wheelRR;
	public Transform[] otherWheel;

	/***碰撞体*/
	public WheelCollider wFL;
	public WheelCollider wFR;
	public WheelCollider wRL;
	public WheelCollider wRR;
	public WheelCollider[] otherWheelCollider;

	public float currentAngle;

	public float currentSpeed;

	public Transform centerOfMass;

	private bool canAutoRun = true;
	public bool CanAutoRun {
		get {
			return canAutoRun;
		}
		set {
			canAutoRun = value;
		}
	}

	void Start () {
		if ( !centerOfMass ) {
			centerOfMass = transform.Find ("CenterOfMass");
		}
		if ( centerOfMass ) {
			// The child's localPosition is multiplied component-wise by the car's localScale. With
			// no CenterOfMass child, the rigidbody keeps its own centre.
			rigidbody.centerOfMass = new Vector3 (centerOfMass.localPosition.x * transform.localScale.x
			                                     , centerOfMass.localPosition.y * transform.localScale.y
			                                     , centerOfMass.localPosition.z * transform.localScale.z );
		}
	}

	void LateUpdate () {
		if (!canAutoRun) {
			return;
		}
		
		//油门
		if( ( brakeInput * brakeMax ) <= 0 ){
			float carSpeed = RpmToMs( wRL.rpm, wRL.radius );
			// Converts m/s to km/h. Example: radius 0.5 at 300 rpm gives 2π·0.5·300/60 ≈ 15.7 m/s
			// ≈ 56.5 km/h, which is above the default 50, so torque is cut.
			carSpeed = Mathf.Abs (carSpeed * 3.6f);
			if( carSpeed >= maxSpeed ){
				wRL.motorTorque = 0;
				wRR.motorTorque = 0;
				// The field is written directly, bypassing the latch. The 0.1 stays in place until
				// a caller writes BrakeInput, so later frames keep taking the no-throttle branch.
				brakeInput = 0.1f;
			}else{
				currentPower = maxPower;
				wRL.motorTorque = currentPower;
				wRR.motorTorque = currentPower;
			}
		}else{
			wRL.motorTorque = 0;
			wRR.motorTorque = 0;
		}
		
		//转弯
		setWheelAngle( steerInput * steerMax );
		//转动轮子
		wheelTransformRotate ();
		//刹车
		WheelBrake( brakeInput * brakeMax );
		
		// Runs after the brake torque is applied, which reopens BrakeInput for the next frame.
		isSet = false;//设置 刹车标志位
	}

	/// <summary>
	/// With false, torque is cut and full brake is applied once. With true, the LateUpdate loop
	/// simply resumes.
	/// </summary>
	public void SetCanRun(bool b){
		canAutoRun = b;
		if (!canAutoRun) {
			wRL.motorTorque = 0;
			wRR.motorTorque = 0;
			
			// Full brake, as a brake input of 1 gives, so the car stops.
			WheelBrake( brakeMax );
		}

	}
	
	/***刹车*/
	public void WheelBrake ( float brake ) {
		wRL.brakeTorque = brake;
		wRR.brakeTorque = brake;
	}
	
	/***速度算法*/
	public float RpmToMs ( float Rpm, float Radius ) {
		// Circumference times revolutions per second. Example: radius 0.4 at 600 rpm gives
		// 2π·0.4·10 ≈ 25.1 m/s.
		return 2 * Mathf.PI * Radius * Rpm / 60;
	}
	
	/***设置转弯*/
	public void setWheelAngle ( float angle ) {
		// The visual yaw goes on the wheel's parent so it doesn't clash with the X-axis spin that
		// wheelTransformRotate applies to the wheel itself.
		wFL.steerAngle = angle;
		wFR.steerAngle = angle;
		
		//前轮轮渲染器旋转
		wheelFL.parent.localEulerAngles = new Vector3( wheelFL.parent.localEulerAngles.x, angle ,wheelFL.parent.localEulerAngles.z );
		wheelFR.parent.localEulerAngles = new Vector3( wheelFR.parent.localEulerAngles.x, angle ,wheelFR.parent.localEulerAngles.z );
	}
	
	//轮胎旋转
	public void wheelTransformRotate () {
		// The same scaled radius multiplies and then divides, so it cancels and leaves rpm·2π/60
		// rad/s. Example: 60 rpm gives 360°/s, which is 7.2° in a 0.02 s frame.
		float currentRpmForward = RpmToMs( wFL.rpm, wFL.radius * wheelFL.lossyScale.y );
		wheelFL.Rotate ( ( currentRpmForward / ( wFL.radius * wheelFL.lossyScale.y ) ) * Time.deltaTime * Mathf.Rad2Deg, 0, 0 );
		currentRpmForward = RpmToMs( wFR.rpm, wFR.radius * wheelFR.lossyScale.y );
		wheelFR.Rotate ( ( currentRpmForward / ( wFR.radius * wheelFR.lossyScale.y ) ) * Time.deltaTime * Mathf.Rad2Deg, 0, 0 );
		currentRpmForward = RpmToMs( wRL.rpm, wRL.radius * wheelRL.lossyScale.y );
		wheelRL.Rotate ( ( currentRpmForward / ( wRL.radius * wheelRL.lossyScale.y ) ) * Time.deltaTime * Mathf.Rad2Deg, 0, 0 );
		currentRpmForward = RpmToMs( wRR.rpm, wRR.radius * wheelRR.lossyScale.y );
		wheelRR.Rotate ( ( currentRpmForward / ( wRR.radius * wheelRR.lossyScale.y ) ) * Time.deltaTime * Mathf.Rad2Deg, 0, 0 );

		// If the two arrays differ in length, none of the extra wheels are spun.
		if ( otherWheel.Length > 0 && otherWheelCollider.Length == otherWheel.Length ) {
			for (int i = 0; i < otherWheel.Length; i++) {
				currentRpmForward = RpmToMs( otherWheelCollider[i].rpm, otherWheelCollider[i].radius * otherWheel[i].lossyScale.y );
				otherWheel[i].Rotate ( ( currentRpmForward / ( otherWheelCollider[i].radius * otherWheel[i].lossyScale.y ) ) * Time.deltaTime * Mathf.Rad2Deg, 0, 0 );
			}	
		}
	}
}
