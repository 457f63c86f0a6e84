/*
 * Builds one prestige list row from a prefab and fills it from PrestigeItemConfig. The entry's Key
 * becomes the label and its Value becomes the score. A flag of 1 from PrestigeIsShow marks the row
 * as received, which swaps the icon and tints both texts yellow instead of white.
 */
using System.Collections.Generic;

using UnityEngine;

public class PrestigeItem : MonoBehaviour {
	
	public GameObject m_background;
	public GameObject m_icon;
	public GameObject m_score;
	public GameObject m_label;
	public int m_index;
	
	public static PrestigeItem create(Transform parentTrans, GameObject prefab, int index) {
		GameObject obj = (GameObject) GameObject.Instantiate(prefab);
		obj.SetActive(true);
		obj.name = "task" + index;
		
		obj.transform.parent = parentTrans;
		// Setting the parent keeps the world scale, so the local scale is reset here to make the
		// row take its parent's scale.
		obj.transform.localScale = new Vector3(1, 1, 1);
		
		PrestigeItem item = obj.GetComponent<PrestigeItem>();
		
		// For a language other than CN or EN, neither initializer runs and the row is returned
		// with its prefab contents unchanged.
		if (GameConfig.m_gameLanguage == GameLanguage.CN) {
			item.init(obj, index);
		} else if (GameConfig.m_gameLanguage == GameLanguage.EN) {
			item.initEN(obj, index);
		}
		
		
		return item;
	}
	
	public void initEN(GameObject presttigeItemObj, int index) {
		
		m_index = index;
		// The index is cast straight to EPrestige, so the row order follows the enum order.
		KeyValuePair<string, string> prestigeItemConfig = PrestigeItemConfig.instance.GetPrestigeItem((EPrestige)index);
		
		UpdatePrestigeItem("Prestige-frame",
			prestigeItemConfig.Value,
			prestigeItemConfig.Key,
			PrestigeIsShow.instance.GetPrestigeIsShow(index) == 1);
		
	}
	
	public void init(GameObject presttigeItemObj, int index) {
		
		m_index = index;
		KeyValuePair<string, string> prestigeItemConfig = PrestigeItemConfig.instance.GetPrestigeItem((EPrestige)index);
		
		UpdatePrestigeItem("Prestige-frame",
			prestigeItemConfig.Value,
			prestigeItemConfig.Key,
			PrestigeIsShow.instance.GetPrestigeIsShow(index) == 1);
		
	}
	
	/// <summary>
	/// isComplished selects both the icon sprite and the text colour, while the background sprite
	/// is always the name passed in.
	/// </summary>
	public void UpdatePrestigeItem(string background, string score, string label, bool isComplished) {
		string iconName = ""; 
		
		if (isComplished) {
			iconName = "Prestige-Received";
		} else {
			iconName = "Prestige-NotReceived";
		}
		
		m_background.GetComponent<UISprite>().spriteName = background;
		m_label.GetComponent<UILabel>().text = label;
		m_icon.GetComponent<UISprite>().spriteName = iconName;
		m_score.GetComponent<UILabel>().text = score;
		
		if (isComplished) {
			m_label.GetComponent<UILabel>().color = Color.yellow;
			m_score.GetComponent<UILabel>().color = Color.yellow;
		} else {
			m_label.GetComponent<UILabel>().color = Color.white;
			m_score.GetComponent<UILabel>().color = Color.white;
		}
	}

	private void OnClick() {
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
