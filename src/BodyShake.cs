/*
 * While enableShake is on, alternately adds and subtracts a fixed X/Y offset each frame, which
 * jitters the object without drift.
 */
using UnityEngine;

public class BodyShake : MonoBehaviour {

	public bool enableShake;

	public float pyValue = 0.01f;
	private Vector3 pianyi;

	private bool isJia;
		
	void Start () {
		// The offset is fixed here, so changing pyValue later has no effect.
		pianyi = new Vector3 (pyValue, pyValue,0);
	}
	
	// Update is called once per frame
	void Update () {
		if( enableShake ) {
			if( isJia ){
				transform.position += pianyi;
			}else{
				transform.position -= pianyi;
			}
			isJia = !isJia;
		}
	}
}
