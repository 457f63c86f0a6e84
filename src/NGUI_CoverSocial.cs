/*
 * Starts a share through UMengSocial when its object is clicked.
 */
using UnityEngine;

public class NGUI_CoverSocial : MonoBehaviour
{
	void OnClick()
    {
        UMengSocial.instance.openShare("");
    }
}
