/*
 * Reads the handbook's static tables from one XQFileStream and answers lookups on them.
 * CHandbookInfoMgr.Load pulls four sections back to back (handbook items, attribute types, gem
 * bonuses, value levels) using row classes whose Load methods each read one record. Every read
 * advances the shared stream, so each row class must consume exactly its own bytes or every later
 * section misreads. Attribute types are then indexed by ID and by group, with group member IDs and
 * sprite names kept in parallel lists. Rows that hold lists sort them from highest value to lowest
 * as they load, and the top-N and per-group queries rely on that order.
 */
using System;
using System.Collections.Generic;

using PrideLor.Client.Common;

namespace PrideLor.Client.Data.Handbook
{
    public class CHandbookInfo : IStaticDataBase
    {
        /// <summary>
        /// Not read from the stream; it is set after loading through the SetHandbookSortID callback
        /// in CHandbookInfoMgr.
        /// </summary>
        public ushort SortID;
        /// <summary>
        /// 物品类型ID
        /// </summary>
        public uint mItemType;
        /// <summary>
        /// 推荐组合
        /// </summary>
        public List<uint> mListRecommendedGroups = new List<uint>();
        /// <summary>
        /// 属性
        /// </summary>
        public List<ClothAttributeInfo> mListClothAttr = new List<ClothAttributeInfo>();
        /// <summary>
        /// 效果等级
        /// </summary>
        public byte mEffectLevel;
        /// <summary>
        /// 效果值
        /// </summary>
        public uint m_nTopAttrValue;
        /// <summary>
        /// 物品来源
        /// </summary>
        public string mStrGetWay = string.Empty;

        /// <summary>
        /// Identifies the row by its item type, the same value GetHandBookInfo matches on.
        /// </summary>
        public uint ID
        {
            get
            {
                return mItemType;
            }
        }

        /// <summary>
        /// Record layout read here: a uint item type, a ushort length followed by the source
        /// string, a ushort count of uint recommended groups, a byte effect level, then a ushort
        /// count of (byte type, uint value) pairs. The call order must match the file byte for
        /// byte. Lists are appended to and never cleared, so loading the same instance twice
        /// doubles them.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            mItemType = xFs.ReadUInt();

            ushort len = xFs.ReadUShort();
            xFs.ReadString(ref mStrGetWay, len);

            ushort count;
            count = xFs.ReadUShort();
            for (int j = 0; j < count; j++)
            {
                mListRecommendedGroups.Add(xFs.ReadUInt());
            }

            mEffectLevel = xFs.ReadByte();

            count = xFs.ReadUShort();
            for (int j = 0; j < count; j++)
            {
                byte type = xFs.ReadByte();
                uint value = xFs.ReadUInt();
                ClothAttributeInfo attr = new ClothAttributeInfo(type, value);
                mListClothAttr.Add(attr);
            }

            //排序属性列表
            SortClothAttrByValue();

            return true;
        }
                
        public override string ToString()
        {
            return String.Format("ID : {0},EffectLelve : {1}", mItemType, mEffectLevel);
        }

        /// <summary>
        /// 排序属性列表，从高到低
        /// </summary>
        private void SortClothAttrByValue()
        {
            // Negating CompareTo gives descending order, so values 5, 30, 12 become 30, 12, 5.
            // List.Sort is unstable, so attributes with equal values may come out in either order.
            mListClothAttr.Sort(delegate(ClothAttributeInfo a, ClothAttributeInfo b)
            {
                return -a.m_nAttrValue.CompareTo(b.m_nAttrValue);
            });
        }
    }

    /// <summary>
    /// 属性类型
    /// </summary>
    public class AttributeTypeInfo : IStaticDataBase
    {
        public byte m_nAttrID;
        public string m_strAttrName = string.Empty;
        public string m_strAttrSpriteName = string.Empty;
        /// <summary>
        /// 属性分组，属性相同的分组为同一组
        /// </summary>
        public byte m_nAttrGruop;

        public uint ID
        {
            get 
            {
                return m_nAttrID;
            }
        }
        /// <summary>
        /// Reads a byte ID, two strings each prefixed by a ushort length (name, then sprite name),
        /// and a byte group.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            m_nAttrID = xFs.ReadByte();
            ushort len = xFs.ReadUShort();
            xFs.ReadString(ref m_strAttrName, len);
            len = xFs.ReadUShort();
            xFs.ReadString(ref m_strAttrSpriteName, len);
            m_nAttrGruop = xFs.ReadByte();
            return true;
        }
    }

    /// <summary>
    /// 宝石加成属性信息
    /// </summary>
    public class EffectStoneInfo : IStaticDataBase
    {
        /// <summary>
        /// 宝石ID
        /// </summary>
        public uint m_nStoneID;
        /// <summary>
        /// 属性加成信息
        /// </summary>
        public List<StoneAddedValueInfo> m_ListAddedValue = new List<StoneAddedValueInfo>();

        public uint ID
        {
            get { return m_nStoneID; }
        }

        /// <summary>
        /// Reads the stone ID, then a ushort count of (byte group ID, uint added value) pairs, and
        /// sorts them so the largest bonus comes first; GetTopGroupByID depends on that order.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            m_nStoneID = xFs.ReadUInt();
            ushort count = xFs.ReadUShort();
            for (int j = 0; j < count; j++)
            {
                byte groupID = xFs.ReadByte();
                uint addedValue = xFs.ReadUInt();
                StoneAddedValueInfo addedValueInfo = new StoneAddedValueInfo(groupID, addedValue);
                m_ListAddedValue.Add(addedValueInfo);
            }
            SortStoneInfoByValue();
            return true;
        }

        private void SortStoneInfoByValue()
        {
            // Same descending order as the cloth attributes: highest m_nAddedValue first.
            m_ListAddedValue.Sort(delegate(StoneAddedValueInfo a, StoneAddedValueInfo b)
            {
                return -a.m_nAddedValue.CompareTo(b.m_nAddedValue);
            });
        }
    }

    /// <summary>
    /// 属性值对应效果等级配置信息
    /// </summary>
    public class AttributeValueLevelInfo : IStaticDataBase
    {
        public byte m_nLevelID;
        public uint m_nMaxValue;

        public uint ID
        {
            get 
            { 
                // Level IDs are shifted up by one, so level 0 has ID 1. The sum is computed as
                // uint, so level 255 gives 256 without wrapping.
                return m_nLevelID + 1u;
            }
        }

        public bool Load(XQFileStream xFs)
        {
            m_nLevelID = xFs.ReadByte();
            m_nMaxValue = xFs.ReadUInt();
            return true;
        }
    }

    public class CHandbookInfoMgr : StaticDataMgrBase
    {
        /// <summary>
        /// Kept in load order; lookups by item type scan it linearly.
        /// </summary>
        private List<CHandbookInfo> mListHandbookInfo = new List<CHandbookInfo>();

        //属性类型,Key:属性型ID
        private Dictionary<byte, AttributeTypeInfo> m_dicAttrTypeInfo = new Dictionary<byte, AttributeTypeInfo>();

        //属性分组,Key:属性分组ID
        private Dictionary<byte, List<byte>> m_dicAttrGroup = new Dictionary<byte, List<byte>>();

        //属性图片资源名
        private Dictionary<byte, List<string>> m_dicAttrSpriteName = new Dictionary<byte, List<string>>();

        //宝石加成属性信息,Key:宝石ID
        private Dictionary<uint, EffectStoneInfo> m_dicEffectStoneInfo = new Dictionary<uint, EffectStoneInfo>();
            
        //属性值效果等级
        private List<AttributeValueLevelInfo> m_listValueLevelInfo = new List<AttributeValueLevelInfo>();

        /// <summary>
        /// 图鉴物品配置信息
        /// </summary>
        public List<CHandbookInfo> ListHandbookInfo
        {
            get { return mListHandbookInfo; }
        }

        /// <summary>
        /// 当返回true时不需要执行Close
        /// </summary>
        /// <param name="xFs"></param>
        /// <returns></returns>
        public bool Load(XQFileStream xFs)
        {
            // A null or closed stream is skipped and the method still returns true. An open stream
            // is read through all four sections and then closed here.
            if (xFs != null && xFs.IsOpen())
            {
                // This order (handbook, attribute types, gem bonuses, value levels) must match the
                // file. SetHandbookSortID receives each handbook row with a ushort that becomes
                // its SortID.
                _Load<CHandbookInfo>(xFs, mListHandbookInfo, SetHandbookSortID);

                //加载属性类型
                List<AttributeTypeInfo> listAttrTypeInfo = new List<AttributeTypeInfo>();
                // Attribute types go into a temporary list first because each one is indexed three
                // ways below.
                _Load<AttributeTypeInfo>(xFs, listAttrTypeInfo);
                for (int i = 0; i < listAttrTypeInfo.Count; i++)
                {
                    AttributeTypeInfo attrTypeInfo = listAttrTypeInfo[i];
                    if (attrTypeInfo != null)
                    {
                        // Dictionary.Add throws on a repeated attribute ID, so attribute IDs must
                        // be unique in the file.
                        m_dicAttrTypeInfo.Add(attrTypeInfo.m_nAttrID, attrTypeInfo);

                        //将属性添加到属性分组
                        if (!m_dicAttrGroup.ContainsKey(attrTypeInfo.m_nAttrGruop))
                        {
                            // This list and the one in m_dicAttrSpriteName each get one entry per
                            // attribute in the same iteration, so index i in both refers to the
                            // same attribute. For example, attributes 3 and 7 in group 1 give [3,
                            // 7] and [sprite of 3, sprite of 7].
                            m_dicAttrGroup.Add(attrTypeInfo.m_nAttrGruop, new List<byte>() { attrTypeInfo.m_nAttrID });
                        }
                        else
                        {
                            m_dicAttrGroup[attrTypeInfo.m_nAttrGruop].Add(attrTypeInfo.m_nAttrID);
                        }

                        //将属性图片名添加到属性图片名分组
                        if (!m_dicAttrSpriteName.ContainsKey(attrTypeInfo.m_nAttrGruop))
                        {
                            m_dicAttrSpriteName.Add(attrTypeInfo.m_nAttrGruop, new List<string>() { attrTypeInfo.m_strAttrSpriteName });
                        }
                        else
                        {
                            m_dicAttrSpriteName[attrTypeInfo.m_nAttrGruop].Add(attrTypeInfo.m_strAttrSpriteName);
                        }
                    }
                }

                //加载宝石属性加成信息
                _Load<EffectStoneInfo>(xFs, m_dicEffectStoneInfo);    
            
                //加载属性值效果等级配置信息
                _Load<AttributeValueLevelInfo>(xFs, m_listValueLevelInfo);
                //升序排列
                m_listValueLevelInfo.Sort(delegate(AttributeValueLevelInfo a, AttributeValueLevelInfo b)
                {
                    // Ascending by level ID; GetValueLevel walks this order and stops at the first
                    // level whose maximum covers the value.
                    return a.m_nLevelID.CompareTo(b.m_nLevelID);
                });

                xFs.Close();
            }
            return true;
        }

        private void SetHandbookSortID(CHandbookInfo info, ushort queue)
        {
            info.SortID = queue;
        }

        public CHandbookInfo GetHandBookInfo(uint id)
        {
            // Returns the first row whose item type matches, or null if none does.
            for (int i = 0; i < mListHandbookInfo.Count; i++)
            {
                if (mListHandbookInfo[i].mItemType == id)
                { 
                    return mListHandbookInfo[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 根据值返回相应的属性等级
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public ClothAttrValueLevel GetValueLevel(uint val)
        {
            // This is the result only for an empty table; otherwise it is overwritten on every
            // non-null entry.
            ClothAttrValueLevel level = ClothAttrValueLevel.SSS;
            for (int i = 0; i < m_listValueLevelInfo.Count; i++ )
            {
                AttributeValueLevelInfo attrValue = m_listValueLevelInfo[i];
                if (attrValue != null)
                {
                    level = (ClothAttrValueLevel)attrValue.m_nLevelID;
                    // Stops at the first level whose m_nMaxValue is at least val, and if none
                    // qualifies the last level checked is returned. With levels 0 (max 100) and 1
                    // (max 200), 150 skips level 0 and stops at 1, and 250 also ends on 1. The
                    // lookup assumes maxima grow with level ID.
                    if (val <= attrValue.m_nMaxValue)
                        break;
                }
            }
            return level;
        }
        #region 属性

        public string GetAttrSpriteNameByID(byte attrID)
        {
            // An unknown attribute ID yields an empty string.
            string spriteName = string.Empty;
            if (m_dicAttrTypeInfo.ContainsKey(attrID))
            {
                AttributeTypeInfo attrTypeInfo = m_dicAttrTypeInfo[attrID];
                if (attrTypeInfo != null)
                {
                    spriteName = attrTypeInfo.m_strAttrSpriteName;
                }
            }
            return spriteName;
        }
        public byte GetAttrGroupByID(byte attrID)
        {
            // An unknown attribute ID yields 0, which callers cannot tell apart from a real group
            // 0.
            byte groupID = 0;
            if (m_dicAttrTypeInfo.ContainsKey(attrID))
            {
                AttributeTypeInfo attrTypeInfo = m_dicAttrTypeInfo[attrID];
                if (attrTypeInfo != null)
                {
                    groupID = attrTypeInfo.m_nAttrGruop;
                }
            }
            return groupID;
        }
            
        #endregion 

        #region 宝石属性

        /// <summary>
        /// 判断是否有这颗宝石
        /// </summary>
        /// <param name="stoneID"></param>
        /// <returns></returns>
        public bool CheckHasEffectStone(uint stoneID)
        {
            bool ret = false;
            if (m_dicEffectStoneInfo.ContainsKey(stoneID))
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// 根据类型获取加成值
        /// </summary>
        /// <param name="stoneID"></param>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public uint GetAddedValueByAttrGroup(uint stoneID, byte groupID)
        {
            uint value = 0;
            if (m_dicEffectStoneInfo.ContainsKey(stoneID))
            {
                EffectStoneInfo stonInfo = m_dicEffectStoneInfo[stoneID];
                if (stonInfo != null)
                {
                    // The loop does not stop at a match. If a stone lists the same group more than
                    // once, the last match wins, which after the descending sort is the smallest
                    // of those values. No match leaves 0.
                    for (int i = 0; i < stonInfo.m_ListAddedValue.Count; i++)
                    {
                        StoneAddedValueInfo valueInfo = stonInfo.m_ListAddedValue[i];
                        if (valueInfo != null && valueInfo.m_nGroupID == groupID)
                        {
                            value = valueInfo.m_nAddedValue;
                        }
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// 根据宝石ID获取排列的类表
        /// </summary>
        /// <param name="stoneID"></param>
        /// <returns></returns>
        public List<StoneAddedValueInfo> GetGroupListByID(uint stoneID)
        {
            // Returns a new list holding the stored entries, highest bonus first, so callers can
            // reorder or trim it without changing the cached order; the entries themselves are
            // shared. Unknown stones give an empty list.
            List<StoneAddedValueInfo> list = new List<StoneAddedValueInfo>();
            if (m_dicEffectStoneInfo.ContainsKey(stoneID))
            {
                EffectStoneInfo stonInfo = m_dicEffectStoneInfo[stoneID];
                if (stonInfo != null)
                {
                    list.AddRange(stonInfo.m_ListAddedValue);
                }
            }
            return list;
        }
        /// <summary>
        /// 根据分组和宝石ID获取
        /// </summary>
        /// <param name="stoneID"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<StoneAddedValueInfo> GetTopGroupByID(uint stoneID, int count)
        {
            List<StoneAddedValueInfo> list = new List<StoneAddedValueInfo>();
            if (m_dicEffectStoneInfo.ContainsKey(stoneID))
            {
                EffectStoneInfo stonInfo = m_dicEffectStoneInfo[stoneID];
                if (stonInfo != null)
                {
                    // GetRange copies the first entries, which are the largest bonuses because of
                    // the sort at load. With 5 entries, count 3 gives the top three and count 9
                    // gives all 5. A negative count makes GetRange throw
                    // ArgumentOutOfRangeException.
                    list = stonInfo.m_ListAddedValue.GetRange(0, Math.Min(count, stonInfo.m_ListAddedValue.Count));
                }
            }
            return list;
        }
        #endregion

        #region 属性分组

        public List<string> GetGroupAttrSpriteNameByGroupID(byte groupID)
        {
            // Copies the group's sprite names in the same order as GetGroupAttrIDByGroupID returns
            // IDs; empty for an unknown group.
            List<string> list = new List<string>();
            if (m_dicAttrSpriteName.ContainsKey(groupID))
            {
                list.AddRange( m_dicAttrSpriteName[groupID]);
            }
            return list;
        }

        public List<byte> GetGroupAttrIDByGroupID(byte groupID)
        {
            // Copies the member attribute IDs in load order; empty for an unknown group.
            List<byte> list = new List<byte>();
            if (m_dicAttrGroup.ContainsKey(groupID))
            { 
                list.AddRange( m_dicAttrGroup[groupID]);
            }
            return list;
        }
        #endregion
    }
}
