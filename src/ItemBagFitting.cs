using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Network.Item;

/// <summary>
/// The clothes the item bag's fitting shows on the player, one per cloth slot.
/// </summary>
public class ItemBagFitting
{
    private Dictionary<ItemCloth_Type, CEquipItem> m_FittingCloths = new Dictionary<ItemCloth_Type, CEquipItem>();

    public Dictionary<ItemCloth_Type, CEquipItem> FittingCloths
    {
        get { return m_FittingCloths; }
    }

    public bool IsOnCloth(CEquipItem equipItem)
    {
        CEquipItem worn;
        return equipItem.ItemInfo != null && m_FittingCloths.TryGetValue((ItemCloth_Type)equipItem.GetClothPos(), out worn)
            && worn.ItemInfo.m_nType == equipItem.ItemInfo.m_nType;
    }

    // Takes a cloth off when it is on, else puts it on its slot.
    public void TryOn(CEquipItem equipItem)
    {
        ItemCloth_Type slot = (ItemCloth_Type)equipItem.GetClothPos();
        if (IsOnCloth(equipItem))
        {
            m_FittingCloths.Remove(slot);
        }
        else
        {
            m_FittingCloths[slot] = equipItem;
        }
    }

    /// <summary>
    /// Puts on the clothes the server left worn from the current cloth group.
    /// </summary>
    public IEnumerator RefreshCloth()
    {
        m_FittingCloths.Clear();
        foreach (KeyValuePair<byte, uint> equip in ClothGroupData.m_dicCurrentEquip)
        {
            CEquipItem cloth = new CEquipItem();
            cloth.m_ItemInfo = ItemDataMgr.GetByID(equip.Value);
            if (cloth.m_ItemInfo != null)
            {
                m_FittingCloths[(ItemCloth_Type)equip.Key] = cloth;
            }
        }
        yield break;
    }
}
