/*
 * Every frame, sets both the low and high angular X limits of three ConfigurableJoints to one
 * tenth of that arm's inspector angle. The bounciness, damper and spring are copied from each
 * joint's current limit, so only the limit value changes. One SoftJointLimit value is reused for
 * all six assignments.
 */
using UnityEngine;

public class ArmsController : MonoBehaviour {
	
	public GameObject arm1, arm2, arm3;
	private ConfigurableJoint joint1, joint2, joint3;
	/// <summary>
	/// SoftJointLimit is a struct, so each assignment copies it into the joint. Every field is
	/// rewritten before each copy, so nothing carries over between limits.
	/// </summary>
	private SoftJointLimit softjointLimit= new SoftJointLimit ();
	public float arm1_angle;
	public float arm2_angle;
	public float arm3_angle;
	
	// Use this for initialization
	void Start () {
		joint1 = arm1.GetComponent < ConfigurableJoint > ();
		joint2 = arm2.GetComponent < ConfigurableJoint > ();
		joint3 = arm3.GetComponent < ConfigurableJoint > ();
	}
	
	// Update is called once per frame
	void Update () {
		// arm1
		softjointLimit.bounciness = joint1.lowAngularXLimit.bounciness;
		softjointLimit.damper = joint1.lowAngularXLimit.damper;
		// Example: arm1_angle 300 gives a limit of 30.
		softjointLimit.limit = arm1_angle * 0.1f;
		softjointLimit.spring = joint1.lowAngularXLimit.spring;
		joint1.lowAngularXLimit = softjointLimit;
		
		softjointLimit.bounciness = joint1.highAngularXLimit.bounciness;
		softjointLimit.damper = joint1.highAngularXLimit.damper;
		// The high limit receives the same value as the low limit.
		softjointLimit.limit = arm1_angle * 0.1f;
		softjointLimit.spring = joint1.highAngularXLimit.spring;
		joint1.highAngularXLimit = softjointLimit;
		
		// arm2
		softjointLimit.bounciness = joint2.lowAngularXLimit.bounciness;
		softjointLimit.damper = joint2.lowAngularXLimit.damper;
		softjointLimit.limit = arm2_angle * 0.1f;
		softjointLimit.spring = joint2.lowAngularXLimit.spring;
		joint2.lowAngularXLimit = softjointLimit;
		
		softjointLimit.bounciness = joint2.highAngularXLimit.bounciness;
		softjointLimit.damper = joint2.highAngularXLimit.damper;
		softjointLimit.limit = arm2_angle * 0.1f;
		softjointLimit.spring = joint2.highAngularXLimit.spring;
		joint2.highAngularXLimit = softjointLimit;
		
		// arm3
		softjointLimit.bounciness = joint3.lowAngularXLimit.bounciness;
		softjointLimit.damper = joint3.lowAngularXLimit.damper;
		softjointLimit.limit = arm3_angle * 0.1f;
		softjointLimit.spring = joint3.lowAngularXLimit.spring;
		joint3.lowAngularXLimit = softjointLimit;
		
		softjointLimit.bounciness = joint3.highAngularXLimit.bounciness;
		softjointLimit.damper = joint3.highAngularXLimit.damper;
		softjointLimit.limit = arm3_angle * 0.1f;
		softjointLimit.spring = joint3.highAngularXLimit.spring;
		joint3.highAngularXLimit = softjointLimit;

	}
}
