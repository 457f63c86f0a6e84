/*
 * Shows the stored user ID in a label, or hides the label when none is stored. Awake records the
 * instance so other code can call UpdateUserID.
 */
using UnityEngine;

public class NGUI_CoverUserID : MonoBehaviour
{
    public UILabel _LabelUserID;

    void Awake()
    {
        _instance = this;
        UpdateUserID();
    }

    static NGUI_CoverUserID _instance;

    public static NGUI_CoverUserID instance
    {
        get { return _instance; }
    }

	public void UpdateUserID()
	{
		// A missing key and an empty value both disable the label.
		string str = PlayerPrefs.GetString("UserID", null);
		if (string.IsNullOrEmpty(str))
		{
			_LabelUserID.enabled = false;
		}else
		{
			_LabelUserID.text = "用户ID:" + str;
			_LabelUserID.enabled = true;
		}
	}
}
