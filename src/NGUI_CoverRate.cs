/*
 * Opens the rating link through PopUpRate when its object is clicked.
 */
using UnityEngine;

public class NGUI_CoverRate : MonoBehaviour
{

    void OnClick()
    {
        PopUpRate.instance.openRateLink();
    }
}
