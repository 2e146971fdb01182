/*
 * Shows an item icon, loaded by name from the item data, plus a count label. The icon's name is
 * kept so its texture can be released on re-init or destroy. The kept name also lets a load that
 * finishes after the cell was re-inited be ignored.
 */
using UnityEngine;

using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Loader;

/// <summary>
/// A goods cell: the item's icon, and its count when more than one.
/// </summary>
public class GlobUI_GoodsItem : MonoBehaviour
{
    [SerializeField] UITexture      m_TextureIcon;
    [SerializeField] UILabel        m_LabelCount;
    public UISprite                 m_IconSprite;

    string          m_IconName;

    public void InitGlobItem(uint itemType, ushort count = 1, int validTime = -1)
    {
        ReleaseIcon();

        CItemInfo info = ItemDataMgr.GetByID(itemType);
        // An unknown item, or one with no icon name, leaves the icon empty.
        if (info != null && !string.IsNullOrEmpty(info.m_strIcon))
        {
            m_IconName = info.m_strIcon;
            IconLoader.LoadTextureAsync(m_IconName, OnLoadIconEnd);
        }

        if (m_LabelCount != null)
        {
            // A count of 0 or 1 hides the label, though its text is still set.
            m_LabelCount.gameObject.SetActive(count > 1);
            m_LabelCount.text = count.ToString();
        }
    }

    void OnLoadIconEnd(string textureName)
    {
        if (m_TextureIcon != null && textureName == m_IconName)
        {
            m_TextureIcon.mainTexture = IconLoader.GetTexture(textureName);
        }
    }

    void ReleaseIcon()
    {
        // A null name means no icon is held, so each loaded icon is released once.
        if (m_IconName != null)
        {
            if (m_TextureIcon != null)
            {
                m_TextureIcon.mainTexture = null;
            }
            IconLoader.ReleaseTexture(m_IconName, null);
            m_IconName = null;
        }
    }

    void OnDestroy()
    {
        ReleaseIcon();
    }
}
