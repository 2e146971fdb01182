/*
 * Fills the picker of the cloth effect screen and reports the choice. Show clears old cells, keeps
 * the listener and maps the listener's filter to a cloth slot. It then makes one cell per
 * candidate cloth of that slot, named by its item type and wired to send OnClickItem back here. A
 * click resets the picker and hands the type, parsed back from the cell's name, to the listener.
 */
using System.Collections.Generic;
using UnityEngine;

using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Network.Item;

/// <summary>
/// The cloth picker of the cloth effect screen: one cell from the listener's PickItemPrefab for
/// each candidate of the seed in the listener's filter slot; a tapped cell is passed to the listener.
/// </summary>
public class ClothEffect_PickCtrl : MonoBehaviour
{
    [SerializeField] Transform  m_ItemDock;

    IClothEffectPickItemListener    m_Listener;
    readonly List<GameObject>       m_Items = new List<GameObject>();

    public void Init()
    {
        ClearItems();
        m_Listener = null;
        gameObject.SetActive(false);
    }

    public void Show(IClothEffectSeed seed, IClothEffectPickItemListener listener, bool inGuide, uint guideItemType)
    {
        ClearItems();
        m_Listener = listener;
        gameObject.SetActive(true);
        // Candidates come from the seed for the mapped slot; in the guide, a guideItemType of 0
        // lets every candidate through.
        foreach (CItemBase item in seed.GetClothListByType(ClothType(listener.Filter)))
        {
            // In the guide only the guide's cloth is offered.
            if (inGuide && guideItemType != 0 && item.ItemInfo.m_nType != guideItemType)
            {
                continue;
            }
            GameObject go = (GameObject)Object.Instantiate(listener.PickItemPrefab);
            go.name = item.ItemInfo.m_nType.ToString();
            go.transform.parent = m_ItemDock;
            go.GetComponent<GlobUI_GoodsItem>().InitGlobItem(item.ItemInfo.m_nType);
            UIButtonMessage msg = go.AddComponent<UIButtonMessage>();
            msg.target = gameObject;
            msg.functionName = "OnClickItem";
            m_Items.Add(go);
        }
    }

    void OnClickItem(GameObject item)
    {
        // The listener is copied first because Init clears it; the cell's name can still be read
        // because Unity's Destroy only takes effect at the end of the frame.
        IClothEffectPickItemListener listener = m_Listener;
        Init();
        listener.OnChooseItem(uint.Parse(item.name));
    }

    void ClearItems()
    {
        foreach (GameObject go in m_Items)
        {
            Object.Destroy(go);
        }
        m_Items.Clear();
    }

    /// <summary>
    /// Coat, pant, shoes and suit map to their own slots; every other filter falls back to hair.
    /// </summary>
    static ItemCloth_Type ClothType(ClothEffectFilter filter)
    {
        switch (filter)
        {
            case ClothEffectFilter.Coat: return ItemCloth_Type.ItemCloth_Type_Body;
            case ClothEffectFilter.Pant: return ItemCloth_Type.ItemCloth_Type_Leg;
            case ClothEffectFilter.Shoes: return ItemCloth_Type.ItemCloth_Type_Feet;
            case ClothEffectFilter.Suit: return ItemCloth_Type.ItemCloth_Type_Suit;
            default: return ItemCloth_Type.ItemCloth_Type_Hair;
        }
    }
}
