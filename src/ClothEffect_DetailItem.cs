/*
 * One selectable level entry in a cloth effect detail preview. It shows its level as text, starts
 * unselected, and toggles its highlight object through OnChooseItem. When clicked, it hands itself
 * to the preview's RefreshClothEffectItem.
 */
using UnityEngine;

using PrideLor.Client.Data;
using PrideLor.Client.Data.Tips;

public class ClothEffect_DetailItem : MonoBehaviour 
{
    [SerializeField] UILabel        m_LabelLevel;
    [SerializeField] GameObject     m_CkExtern;

    ushort          m_Level = 0;
    ClothEffect_DetailPreview    m_Preview = null;   // 预览界面

    public ushort   Level { get { return m_Level; } }
	

    #region 外部接口
	public void InitItem(ushort level, ClothEffect_DetailPreview priview)
    {
        m_Level = level;
        m_Preview = priview;

        m_LabelLevel.text = SystemTips.GetTipsContent("ClothEffect_Level", string.Empty, level.ToString());

        OnChooseItem(false);
    }

    public void OnChooseItem(bool state)
    {
        if (m_CkExtern != null)
        {
            m_CkExtern.SetActive(state);
        }
    }
	#endregion

    #region  外部UI接口
    // 物体被点击
    void OnClickItem()
    {
        // Clicks before InitItem do nothing, because the preview is still null.
        if (m_Preview != null)
        {
            m_Preview.RefreshClothEffectItem(this);
        }
    }
	#endregion

}
