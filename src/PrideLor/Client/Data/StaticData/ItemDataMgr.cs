/*
 * Builds the item table from Data/ItemInfo on the first GetByID call and serves lookups by item
 * type from a static dictionary. AddItem adds extra items to that same table.
 */
using System;
using System.Collections.Generic;
using PrideLor.Client.Data.Item;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The item table, from Data/ItemInfo: "type,class,oldEffectCloth,atlas,cloth slot,icon,colour,cloth effect,cool-down tag,cool-down seconds,name,intro" lines.
    /// </summary>
    public class ItemDataMgr
    {
        private static Dictionary<uint, CItemInfo> s_DicItem = null;

        /// <summary>
        /// Null for an id the table does not hold.
        /// </summary>
        public static CItemInfo GetByID(uint nItemID)
        {
            if (s_DicItem == null)
            {
                s_DicItem = new Dictionary<uint, CItemInfo>();
                foreach (string line in DataRowReader.Lines("Data/ItemInfo"))
                {
                    // A limit of 12 keeps commas inside the last field, the intro text, and lines
                    // with fewer fields are skipped. A parse failure, such as a non-numeric number
                    // or an unknown ItemClass name, throws out of GetByID. Because s_DicItem is
                    // already set by then, later calls see only the rows read before the failure.
                    string[] fields = line.Split(new char[] { ',' }, 12);
                    if (fields.Length == 12)
                    {
                        CItemInfo info = new CItemInfo();
                        info.m_nType = uint.Parse(fields[0]);
                        info.m_nClass = (ItemClass)Enum.Parse(typeof(ItemClass), fields[1]);
                        // Only the exact text 1 marks an old effect cloth; any other value, such
                        // as true, reads as false.
                        info.m_bIsOldEffectCloth = fields[2] == "1";
                        info.m_strAtlas = fields[3];
                        info.m_nClothPos = byte.Parse(fields[4]);
                        info.m_strIcon = fields[5];
                        info.m_ClothColor = byte.Parse(fields[6]);
                        info.m_nClothEffect = uint.Parse(fields[7]);
                        info.m_nCoolDownTag = ushort.Parse(fields[8]);
                        info.m_nCooldownTime = int.Parse(fields[9]);
                        info.m_strName = fields[10];
                        info.m_strIntro = fields[11];
                        // This is an indexer assignment, so a later line with the same type
                        // replaces an earlier one instead of throwing.
                        s_DicItem[info.m_nType] = info;
                    }
                }
            }
            CItemInfo found;
            return s_DicItem.TryGetValue(nItemID, out found) ? found : null;
        }

        public static void AddItem(CItemInfo info)
        {
            GetByID(info.m_nType); // loads the table first, so the extension item is not lost
            // An item whose type is already in the table replaces that entry.
            s_DicItem[info.m_nType] = info;
        }
    }
}
