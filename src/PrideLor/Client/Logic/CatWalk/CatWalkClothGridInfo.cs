/*
 * Describes one cloth group as a map from cloth slot to equipped item, plus the group's score.
 * HasCloth reports whether a slot holds an item of a given type.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Network.Item;
using System.Collections.Generic;

namespace PrideLor.Client.Logic.CatWalk
{
    public class CatWalkClothGridInfo
    {

        public Dictionary<ItemCloth_Type,CEquipItem> m_dicCloth;
        public int nScore;
        public bool HasCloth(ItemCloth_Type clothType,uint itemType)
        {
            bool hasCloth = false;
            if(m_dicCloth != null)
            {
                // The indexer needs clothType to be a key of m_dicCloth, and a null item counts as
                // not having the cloth.
                CEquipItem equipItem = m_dicCloth[clothType];
                if(equipItem!=null && equipItem.ItemInfo.m_nType == itemType)
                {
                    hasCloth = true;
                }
            }
            return hasCloth;
        }
    }
}
