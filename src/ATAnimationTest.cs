/*
 * Pulses two rings that grow linearly in scale and fade in alpha, then snap back to minimum scale
 * and full alpha. The second ring starts at mid-scale, so the two stay half a cycle apart.
 * Example: a start scale of 2 gives a range from 1 to 3. At 0.2 per second, each cycle lasts 10 s.
 */
using UnityEngine;

public class ATAnimationTest : MonoBehaviour {

	public Transform atTransform_1;
	public Transform atTransform_2;
	private float transformScaleStart;
	private float transformScaleMin;
	private float transformScaleMax;

	private bool j = true;
	private Material trans_1_material;
	private Material trans_2_material;
	private float atTransAlpha_1 = 1;
	private float atTransAlpha_1_min = 0.2f;
	private float atTransAlpha_1_max = 1;
	private float atTransAlpha_2 = 1;
	private float atTransAlpha_2_min = 0.2f;
	private float atTransAlpha_2_max = 1;

	private float changeSpeed = 0.2f;
	private float scaleValue = 0.5f;


	void Start () {
		transformScaleStart = atTransform_1.localScale.x ;
		// Only the x component is read, and all three axes are then set uniformly.
		transformScaleMin = transformScaleStart - transformScaleStart * scaleValue;
		transformScaleMax = transformScaleStart + transformScaleStart * scaleValue;
		atTransform_1.localScale = new Vector3 (transformScaleMin, transformScaleMin, transformScaleMin);
		atTransform_2.localScale = new Vector3 ((transformScaleMin + transformScaleMax) * 0.5f, (transformScaleMin + transformScaleMax) * 0.5f, (transformScaleMin + transformScaleMax) * 0.5f);
		
		// Both alpha maxima are 1.
		atTransAlpha_1 = atTransAlpha_2_max;
		// Evaluates to (1 - 0.2) * 0.5 = 0.4.
		atTransAlpha_2 = (atTransAlpha_2_max - atTransAlpha_2_min) * 0.5f;
		trans_1_material = atTransform_1.GetComponent<MeshRenderer> ().materials [0];
		trans_2_material = atTransform_2.GetComponent<MeshRenderer> ().materials [0];
		trans_1_material.color = new Color (trans_1_material.color.r, trans_1_material.color.g, trans_1_material.color.b, atTransAlpha_1);
		trans_2_material.color = new Color (trans_2_material.color.r, trans_2_material.color.g, trans_2_material.color.b, atTransAlpha_2);
	}
	
	void Update () {
		
		float v1 = atTransform_1.localScale.x;
		float v2 = atTransform_2.localScale.x;
		// Per-frame growth step.
		float step = changeSpeed * Time.deltaTime;
		
		//透明度
		float alpha1 = trans_1_material.color.a;
		// Fades at 0.4 per second, so alpha goes from 1 down to the 0.2 floor in 2 s.
		alpha1 -= Time.deltaTime * 0.4f;
		if (alpha1 <= atTransAlpha_1_min) {
			alpha1 = atTransAlpha_1_min;
		}
		
		float alpha2 = trans_2_material.color.a;
		alpha2 -= Time.deltaTime * 0.4f;
		if (alpha2 <= atTransAlpha_2_min) {
			alpha2 = atTransAlpha_2_min;
		}
		
		
		// Both rings grow by the same step, which keeps their starting offset.
		v1 += step;
		v2 += step;
		
		// Any overshoot past the max is dropped, so each cycle restarts exactly at the minimum.
		if (v1 > transformScaleMax) {
			v1 = transformScaleMin;
			alpha1 = atTransAlpha_1_max;
		}
		
		if (v2 > transformScaleMax) {
			v2 = transformScaleMin;
			alpha2 = atTransAlpha_2_max;
		}
		
		
		atTransform_1.localScale = new Vector3 (v1, v1, v1);
		atTransform_2.localScale = new Vector3 (v2, v2, v2);
		
		trans_1_material.color = new Color (trans_1_material.color.r, trans_1_material.color.g, trans_1_material.color.b, alpha1);
		trans_2_material.color = new Color (trans_2_material.color.r, trans_2_material.color.g, trans_2_material.color.b, alpha2);
	}
}
