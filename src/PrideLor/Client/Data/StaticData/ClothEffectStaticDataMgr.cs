/*
 * Serves cloth effect, seal and level-up data from three text tables; each table is parsed the
 * first time its getter is called, then kept in a dictionary on this instance. Lookups for unknown
 * ids return null instead of throwing. GetNextLevelEffect joins two tables: the level-up row names
 * the next effect id, and the effect table supplies its info, so both tables load on its first
 * call.
 */
using System.Collections.Generic;
using PrideLor.Client.Data.Cloth;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The cloth effects from Data/ClothEffect, their level-ups from Data/ClothEffectLevelUp, and the effect seals from Data/ClothEffectSeal.
    /// </summary>
    public class ClothEffectStaticDataMgr
    {
        private Dictionary<uint, ClothEffectInfo> m_dicClothEffect = null;
        private Dictionary<uint, ClothEffectSealInfo> m_dicSeal = null;
        private Dictionary<uint, ClothEffectLevelUpInfo> m_dicLevelUp = null;

        /// <summary>
        /// Null for an id the table does not hold.
        /// </summary>
        public ClothEffectInfo GetClothEffectInfoByEffectId(uint effectId)
        {
            if (m_dicClothEffect == null)
            {
                m_dicClothEffect = new Dictionary<uint, ClothEffectInfo>();
                foreach (string line in DataRowReader.Lines("Data/ClothEffect"))
                {
                    // Splitting into at most 6 fields keeps commas in the last field, so a name
                    // may contain commas; lines with fewer than 6 fields are skipped.
                    string[] fields = line.Split(new char[] { ',' }, 6);
                    if (fields.Length == 6)
                    {
                        ClothEffectInfo info = new ClothEffectInfo();
                        info.m_EffectID = uint.Parse(fields[0]);
                        info.m_Level = ushort.Parse(fields[1]);
                        info.m_RelatedItemId = uint.Parse(fields[2]);
                        info.m_ItemClothType = ushort.Parse(fields[3]);
                        info.m_SuitID = uint.Parse(fields[4]);
                        info.m_EffectName = fields[5];
                        // A later line with the same effect id replaces the earlier one.
                        m_dicClothEffect[info.m_EffectID] = info;
                    }
                }
            }
            ClothEffectInfo found;
            return m_dicClothEffect.TryGetValue(effectId, out found) ? found : null;
        }

        /// <summary>
        /// Null for an item that is not an effect seal.
        /// </summary>
        public ClothEffectSealInfo GetClothEffectSealInfo(uint sealItemType)
        {
            if (m_dicSeal == null)
            {
                m_dicSeal = new Dictionary<uint, ClothEffectSealInfo>();
                foreach (string[] fields in DataRowReader.Rows("Data/ClothEffectSeal", ',', 2))
                {
                    ClothEffectSealInfo info = new ClothEffectSealInfo();
                    info.m_SealItemType = uint.Parse(fields[0]);
                    info.Level = ushort.Parse(fields[1]);
                    // Seal rows are keyed by the seal item type, and a repeated type replaces the
                    // earlier row.
                    m_dicSeal[info.m_SealItemType] = info;
                }
            }
            ClothEffectSealInfo found;
            return m_dicSeal.TryGetValue(sealItemType, out found) ? found : null;
        }

        /// <summary>
        /// Null for an effect that does not level up.
        /// </summary>
        public ClothEffectLevelUpInfo GetLevelUpInfo(uint effectId)
        {
            if (m_dicLevelUp == null)
            {
                m_dicLevelUp = new Dictionary<uint, ClothEffectLevelUpInfo>();
                // Columns are effect id, next effect id, money type, money amount, discounted
                // money amount and items; the two costs share the money type and item column, but
                // each gets its own parsed item list.
                foreach (string[] fields in DataRowReader.Rows("Data/ClothEffectLevelUp", ',', 6))
                {
                    ClothEffectLevelUpInfo info = new ClothEffectLevelUpInfo();
                    info.m_NextLevelEffectId = uint.Parse(fields[1]);
                    info.m_LevelUpCostInfo = Cost(fields[2], fields[3], fields[5]);
                    info.m_DiscountsLevelUpCostInfo = Cost(fields[2], fields[4], fields[5]);
                    m_dicLevelUp[uint.Parse(fields[0])] = info;
                }
            }
            ClothEffectLevelUpInfo found;
            return m_dicLevelUp.TryGetValue(effectId, out found) ? found : null;
        }

        private static ClothEffectLevelUpCostInfo Cost(string moneyType, string moneyNum, string items)
        {
            ClothEffectLevelUpCostInfo cost = new ClothEffectLevelUpCostInfo();
            cost.m_LevelCostMoneyType = byte.Parse(moneyType);
            cost.m_LevelCostMoneyNum = uint.Parse(moneyNum);
            // Items are '|'-separated pairs of item id and count joined by '*', so 101*2|205*1
            // gives two of item 101 and one of item 205; empty entries are dropped, so an empty
            // column gives no items.
            foreach (string item in items.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = item.Split('*');
                // A pair that is not a number, or that has no '*', throws here, either from Parse
                // or from indexing pair[1].
                cost.m_ListLevelCostItem.Add(new ClothEffectItemConfig { ItemID = uint.Parse(pair[0]), ItemCount = ushort.Parse(pair[1]), ValidTime = -1 });
            }
            return cost;
        }

        /// <summary>
        /// The effect the given one levels up to; null at the top level or for an unknown effect.
        /// </summary>
        public ClothEffectInfo GetNextLevelEffect(uint effectId)
        {
            ClothEffectLevelUpInfo levelUp = GetLevelUpInfo(effectId);
            // Null when the effect has no level-up row or when its next id is not in the effect
            // table.
            return levelUp != null ? GetClothEffectInfoByEffectId(levelUp.m_NextLevelEffectId) : null;
        }
    }
}
