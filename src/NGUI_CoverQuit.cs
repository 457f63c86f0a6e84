/*
 * Quits the application when its object is clicked.
 */
using UnityEngine;

public class NGUI_CoverQuit : MonoBehaviour
{
	void Awake()
	{

	}

	void OnClick()
	{
		Debug.Log ("OnClick");
		Application.Quit ();
	}
}
