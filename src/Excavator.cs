using UnityEngine;

/// <summary>
/// One garage item: a button showing the excavator, locked until owned, with a selection frame
/// (m_boarder) that NGUI_Garage.ShowBoarder toggles. m_index matches ExcavatorOwn and the garage
/// selection.
/// </summary>
public class Excavator : MonoBehaviour
{
    public GameObject m_boarder;
    public int m_index;

    /// <summary>
    /// init runs before returning, so the item is set up once create returns.
    /// </summary>
    public static Excavator create(Transform parentTrans, GameObject prefab, int index)
    {
        GameObject obj = Instantiate(prefab) as GameObject;
        obj.SetActive(true);
        obj.name = "excavator" + index;
        obj.transform.parent = parentTrans;
        obj.transform.localScale = new Vector3(1, 1, 1);
        Excavator excavator = obj.GetComponent<Excavator>();
        excavator.init(index);
        return excavator;
    }

    /// <summary>
    /// Uses the mode cards' excavator sprites, which both languages share; "-Lock" marks an
    /// unowned one.
    /// </summary>
    public void init(int index)
    {
        m_index = index;
        if (MonoSingleton<ExcavatorOwn>.instance.GetExcavator(index) == 0)
        {
            NGUITools.SetUIImageButtonSprite(gameObject, Mode.m_modeItemCN[index, 0] + "-Lock");
        }
        else
        {
            SetBought();
        }
    }

    public void SetBought()
    {
        NGUITools.SetUIImageButtonSprite(gameObject, Mode.m_modeItemCN[m_index, 0]);
    }

    /// <summary>
    /// Selects this excavator (description, frame, cover model); an unowned one goes on to the
    /// purchase.
    /// </summary>
    public void OnClick()
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        MonoSingleton<NGUI_Garage>.instance.SetDesc(m_index);
        MonoSingleton<NGUI_Garage>.instance.ShowBoarder();
        MonoSingleton<NGUI_CoverPanel>.instance.ShowExcavator();
        if (MonoSingleton<ExcavatorOwn>.instance.GetExcavator(m_index) == 0)
        {
            MonoSingleton<NGUI_Garage>.instance.ShowBuy();
        }
    }
}
