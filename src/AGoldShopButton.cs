/*
 * Sets up one gold-purchase button from the GoldPrice table and starts a payment when it is
 * clicked. Awake finds the child sprites, positions them, picks a sale badge by m_iIndex and fills
 * the title and price sprites; OnClick plays a sound and passes the same index to PayManager.
 */
using UnityEngine;

public class AGoldShopButton : MonoBehaviour
{
    public int m_iIndex;
    GameObject _SpriteTitle;				// 标题
    GameObject _SpriteCurrency;				// 货币
    GameObject _SpritePrice;						// 价格
    GameObject m_scale;	

    void Awake()
    {

        _SpriteTitle = transform.FindChild("Title").gameObject;
        _SpriteCurrency = transform.FindChild("Mark").gameObject;
        _SpritePrice = transform.FindChild("Mark/Money").gameObject;

        if (_SpriteCurrency)
        {
            _SpriteCurrency.transform.localPosition = new Vector3(36, -89, 0);
        }
        if (_SpritePrice)
        {
            _SpritePrice.transform.localPosition = new Vector3(-46, 0, 0);
        }
        if (transform.FindChild("Sale") != null)
        {
            m_scale = transform.FindChild("Sale").gameObject;
        }
        // Indexes 3, 4 and 5 get the badge sprites below; any other index keeps whatever the Sale
        // child already shows.
        if (m_iIndex == 3 && m_scale != null)
        {
            NGUITools.SetSprite(m_scale, "10%");
        }       
        if (m_iIndex == 4 && m_scale != null)
        {
            NGUITools.SetSprite(m_scale, "30%");
        }
        if (m_iIndex == 5 && m_scale != null)
        {
            NGUITools.SetSprite(m_scale, "50%");
        }
        // Buttons 4 and 5 are hidden right after setup, even though their badge was just set.
        if (m_iIndex == 4 || m_iIndex == 5)
        {
            this.gameObject.SetActive(false);
        }
        NGUITools.SetSprite(_SpriteCurrency, "rmb");
        // Sprite names are the numbers themselves: index 3 gives title sprite "22000" and price
        // sprite "20". m_iIndex must be 0 to 5.
        NGUITools.SetSprite(_SpriteTitle, GoldPrice.m_GoldPrice[m_iIndex].nGold.ToString());
        NGUITools.SetSprite(_SpritePrice, GoldPrice.m_GoldPrice[m_iIndex].nPrice.ToString());
    }

    void OnClick()
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        PayManager.instance.OnPay(m_iIndex);
    }
}
