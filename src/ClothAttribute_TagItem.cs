using UnityEngine;

using PrideLor.Client.Data.StaticData;

/// <summary>
/// One attribute of a cloth: its sprite and value, green when a stone adds to it, red when not active.
/// </summary>
public class ClothAttribute_TagItem : MonoBehaviour
{
    [SerializeField] UISprite       m_SpriteAttr;
    [SerializeField] UILabel        m_LabelValue;

    public void InitAttributeTag(byte attrID, uint attrValue, bool showValue, bool isAdded, bool isActived)
    {
        m_SpriteAttr.spriteName = HandbookInfoMgr.GetAttrSpriteNameByID(attrID);

        m_LabelValue.gameObject.SetActive(showValue);
        m_LabelValue.text = attrValue.ToString();
        if (!isActived)
        {
            m_LabelValue.color = Color.red;
        }
        else if (isAdded)
        {
            m_LabelValue.color = Color.green;
        }
        else
        {
            m_LabelValue.color = Color.white;
        }
    }
}
