using UnityEngine;

using PrideLor.Client.Network.Item;

/// <summary>
/// The button that picks the cloth to level up; it shows the picked cloth as a goods cell made from m_ItemPrefab.
/// </summary>
public class ClothEffect_LevelUpPickBtn : MonoBehaviour
{
    [SerializeField] GameObject     m_ItemPrefab;
    [SerializeField] Transform      m_ItemDock;
    [SerializeField] GameObject     m_GoEmpty;

    GlobUI_GoodsItem    m_Item;

    public void InitIcon(CItemBase itemBase)
    {
        DestroyItem();
        bool hasItem = itemBase != null && itemBase.ItemInfo != null && m_ItemPrefab != null;
        if (hasItem)
        {
            GameObject go = (GameObject)Object.Instantiate(m_ItemPrefab);
            go.transform.parent = m_ItemDock;
            go.transform.localPosition = Vector3.zero;
            m_Item = go.GetComponent<GlobUI_GoodsItem>();
            m_Item.InitGlobItem(itemBase.ItemInfo.m_nType);
        }

        if (m_GoEmpty != null)
        {
            m_GoEmpty.SetActive(!hasItem);
        }
    }

    public void DestroyItem()
    {
        if (m_Item != null)
        {
            Object.Destroy(m_Item.gameObject);
            m_Item = null;
        }
    }
}
