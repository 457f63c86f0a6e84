/*
 * Collects soil added by callers and shows one of three soil meshes according to the fill
 * fraction. Each accepted add reports that fraction to GameManager. Once the fraction reaches 1,
 * the carriage sets isBegin on the sibling AICarController and ignores any further soil.
 */
using UnityEngine;

public class AITrunkCarriage : MonoBehaviour {

	private AICarController aiCarController;

	public float maxLoadingCapacity = 1000;
	private float currentLoadingCapacity;

	public int taskIndex;

	public Transform soil_1;
	public Transform soil_2;
	public Transform soil_3;

	private bool isOver;
	
	void Start () {
		aiCarController = GetComponent<AICarController>();
		ShowSoil( currentLoadingCapacity );
	}

	public void AddSoil ( float soil ) {
		if (isOver) {
			return;
		}
		currentLoadingCapacity += soil;
		ShowSoil ( currentLoadingCapacity );

		// Example with a max of 1000: reaching 1000 gives a ratio of 1 and ends loading. A total
		// of 1200 is reported as 1.2 without being clamped.
		if ( currentLoadingCapacity / maxLoadingCapacity >= 1 ) {
			isOver = true;
		}
		// The fraction is reported before isBegin is set, including on the add that fills the
		// carriage.
		GameManager.Instance().updateFillCar ( taskIndex, currentLoadingCapacity / maxLoadingCapacity );

		if ( currentLoadingCapacity / maxLoadingCapacity >= 1 ) {
			aiCarController.isBegin = true;
		}
	}

	private void ShowSoil ( float soil ) {
		// With a max of 1000: 0–200 shows soil_1, 200–700 shows soil_2, 700 and up shows soil_3,
		// and zero or less hides all three.
		if ( soil > 0 && soil < maxLoadingCapacity * 0.2f ) {
			soil_1.gameObject.SetActive ( true );
			soil_2.gameObject.SetActive ( false );
			soil_3.gameObject.SetActive ( false );
		}else if ( soil >= maxLoadingCapacity * 0.2f && soil < maxLoadingCapacity * 0.7f ){
			soil_1.gameObject.SetActive ( false );
			soil_2.gameObject.SetActive ( true );
			soil_3.gameObject.SetActive ( false );
		}else if ( soil >= maxLoadingCapacity * 0.7f ){
			soil_1.gameObject.SetActive ( false );
			soil_2.gameObject.SetActive ( false );
			soil_3.gameObject.SetActive ( true );
		}else{
			soil_1.gameObject.SetActive ( false );
			soil_2.gameObject.SetActive ( false );
			soil_3.gameObject.SetActive ( false );
		}
	}
}
