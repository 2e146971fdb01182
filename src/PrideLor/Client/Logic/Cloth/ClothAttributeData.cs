/*
 * Filters bag items and mall goods down to those that have every wanted attribute, then ranks them
 * by an attribute score. Each considered candidate gets its score written into its own
 * m_nTopAttrValue field. Seals are scored by GetStoneAttrValue from the seal's top two attribute
 * groups. Clothes, badges and wedding rings are scored by GetClothAttrValue from their top two
 * handbook attributes, optionally raised by a related seal. A zero score drops the candidate; the
 * rest are ordered by score descending, then by type descending. GetStoneAttrTotalScore scores a
 * seal separately across all its groups, weighted by catwalk attribute percentages.
 */
using System;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Data.Handbook;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.Mall;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Alert;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.Lobby;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.UIMall;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Mall;
using UnityEngine;

namespace PrideLor.Client.Logic.Cloth
{
    public class ClothAttributeData
    {
        /// <summary>
        /// 根据玩家属性过滤背包物品
        /// </summary>
        /// <param name="attrList">玩家属性列表</param>
        public static List<CItemBase> GetItemBagListByAttr(List<CItemBase> orgList, List<byte> attrList)
        {
            List<CItemBase> includeList = new List<CItemBase>();
            for (int i = 0; i < orgList.Count; i++)
            {
                CItemBase item = orgList[i];
                if (item != null)
                {
                    // Seals are checked before the cloth kinds. Any item that is neither a seal
                    // nor a cloth kind is skipped without its m_nTopAttrValue being touched.
                    if (item.ItemInfo.IsEffectSealExpandable())
                    {
                        item.m_nTopAttrValue = GetStoneAttrValue(item.ItemInfo.m_nType, attrList);
                    }
                    else if (item.ItemInfo.IsCloth() || item.ItemInfo.IsBadge() || item.ItemInfo.IsWeddingRing())
                    {
						// Old-effect items are scored without any seal bonus. Other items add the
						// bonus of the item related to their equipped effect.
						bool bOld = item.ItemInfo.m_bIsOldEffectCloth;
						if (bOld)
						{
							item.m_nTopAttrValue = GetClothAttrValue(item.ItemInfo.m_nType, 0, attrList);
						}
                        else
                        {
							// This stays 0, meaning no seal bonus, when the item is not a
							// CEquipItem or its effect id has no static effect info.
							uint relatedItemId = 0;
							CEquipItem equip = item as CEquipItem;
							if (equip != null)
							{
								ClothEffectInfo info = StaticData.EffectInfoMgr.m_ClothEffectStaticDataMgr.GetClothEffectInfoByEffectId(equip.m_EffectId);
								if (info != null)
								{
									relatedItemId = info.m_RelatedItemId;
								}
							}
							item.m_nTopAttrValue = GetClothAttrValue(item.ItemInfo.m_nType, relatedItemId, attrList);
						}                        
                    }
                    else
                    {
                        continue;
                    }
                    // Items of a matching kind that scored 0 still keep that 0 in m_nTopAttrValue;
                    // they are just left out of the result.
                    if (item.m_nTopAttrValue > 0)
                    {
                        includeList.Add(item);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            includeList.Sort((a, b) =>
            {
                return -a.ItemInfo.m_nType.CompareTo(b.ItemInfo.m_nType);
            });
            // This comparison alone decides the final order. For example, (score 30, type 5), (30,
            // type 9) and (50, type 1) end up as 50/1, 30/9, 30/5.
            includeList.Sort((a, b) =>
            {
                if (a.m_nTopAttrValue == b.m_nTopAttrValue)
                {
                    return -a.ItemInfo.m_nType.CompareTo(b.ItemInfo.m_nType);
                }
                else
                {
                    return -a.m_nTopAttrValue.CompareTo(b.m_nTopAttrValue);
                }
            });
            return includeList;
        }
        /// <summary>
        /// 根据玩家属性过滤商城物品
        /// </summary>
        /// <param name="attrList">玩家属性列表</param>
        public static List<MallGood> GetMallGoodListByAttr(List<MallGood> orgList, List<byte> attrList)
        {
            List<MallGood> includeList = new List<MallGood>();
            for (int i = 0; i < orgList.Count; i++)
            {
                MallGood good = orgList[i];
                if (good != null)
                {
                    if (good.m_ItemInfo.IsEffectSealExpandable())
                    {
                        //属性印章
                        good.m_nTopAttrValue = GetStoneAttrValue(good.m_ItemInfo.m_nType, attrList);
                    }
                    else if (good.m_ItemInfo.IsCloth() || good.m_ItemInfo.IsBadge() || good.m_ItemInfo.IsWeddingRing())
                    {
                        //衣服/勋章
                        good.m_nTopAttrValue = GetClothAttrValue(good.m_ItemInfo.m_nType, 0, attrList);
                    }
                    else
                    {
                        continue;
                    }
                    if (good.m_nTopAttrValue > 0)
                    {
                        includeList.Add(good);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            // Mall goods use their own m_nType here, not m_ItemInfo.m_nType as bag items do.
            includeList.Sort((a, b) =>
            {
                return -a.m_nType.CompareTo(b.m_nType);
            });
            includeList.Sort((a, b) =>
            {
                if (a.m_nTopAttrValue == b.m_nTopAttrValue)
                {
                    return -a.m_nType.CompareTo(b.m_nType);
                }
                else
                {
                    return -a.m_nTopAttrValue.CompareTo(b.m_nTopAttrValue);
                }
            });
            return includeList;
        }
		/// <summary>
		/// 获得饰品属性价值
		/// </summary>
		private static uint GetClothAttrValue(uint clothID, uint stoneID, List<byte> attrList)
		{
			uint nScore = 0;

			// 复制饰品属性
			List<ClothAttributeInfo> curClothAttr = null;
			// The handbook attributes are copied so that adding seal values below does not change
			// the shared handbook entries. A missing handbook entry, or one with no attributes,
			// yields a score of 0.
			CHandbookInfo ClothHandBookInfo = HandbookInfoMgr.GetHandBookInfo(clothID);
			if (ClothHandBookInfo != null && ClothHandBookInfo.mListClothAttr.Count > 0)
			{
				curClothAttr = new List<ClothAttributeInfo>();
				List<ClothAttributeInfo> attrList1 = ClothHandBookInfo.mListClothAttr;
				for (int i = 0; i < attrList1.Count; ++i)
				{
					curClothAttr.Add(ClothAttributeInfo.CopyClothAttributeInfo(attrList1[i]));
				}
			}

			// 计算饰品属性
			if (curClothAttr != null && curClothAttr.Count > 0)
			{
				// 加上饰品带属性石的属性
				if (stoneID != 0)
				{
					// Each attribute is raised by whatever the seal adds for that attribute's
					// group.
					for (int i = 0; i < curClothAttr.Count; ++i)
					{
						ClothAttributeInfo attrInfo = curClothAttr[i];
						if (attrInfo != null)
						{
							byte group = HandbookInfoMgr.GetAttrGroupByID(attrInfo.m_nAttrID);
							uint addedValue = HandbookInfoMgr.GetAddedValueByAttrGroup(stoneID, group);
							attrInfo.m_nAttrValue += addedValue;
						}
					}
				}

				// 计算饰品属性
				curClothAttr.Sort((a, b) =>
				{
					return -a.m_nAttrValue.CompareTo(b.m_nAttrValue);
				});
				Dictionary<byte, ClothAttributeInfo> dicClothAttr = new Dictionary<byte, ClothAttributeInfo>();
                for (int i = 0; i < 2 && i < curClothAttr.Count; i++)
                {
                    dicClothAttr.Add(curClothAttr[i].m_nAttrID, curClothAttr[i]);
				}
				bool hasAttr = true;
				// Every wanted ID must be among the top two, and their values are summed. Example:
				// top two A=40 and B=25. Wanted [A,B] gives 65; wanted [A,C] gives 0. An empty
				// wanted list also gives 0, so the item is filtered out.
				for (int i = 0; i < attrList.Count; i++)
				{
					byte b = attrList[i];
                    if (!dicClothAttr.ContainsKey(b))
                    { 
						//物品无此属性，将物品过滤
						hasAttr = false;
						break;
					}
					nScore += (uint)dicClothAttr[b].m_nAttrValue;
				}
				if (!hasAttr)
				{
					nScore = 0;
				}
			}

			return nScore;
		}
		/// <summary>
		/// 获得属性印章价值
		/// </summary>
		public static uint GetStoneAttrValue(uint stoneID, List<byte> attrList)
		{
			uint nScore = 0;
			// Only the seal's two strongest groups are used, keyed by group id.
			List<StoneAddedValueInfo> tmList = HandbookInfoMgr.GetTopGroupByID(stoneID, 2);
			Dictionary<byte, StoneAddedValueInfo> dicStoneAttr = new Dictionary<byte, StoneAddedValueInfo>();
			for (int i = 0; i < tmList.Count; i++)
			{
				dicStoneAttr.Add(tmList[i].m_nGroupID, tmList[i]);
			}
			bool hasAttr = true;
			for (int i = 0; i < attrList.Count; i++)
			{
				// Unlike the cloth scoring, wanted attribute IDs are first mapped to their groups.
				// So two wanted attributes of the same group each add that group's value.
				byte b = HandbookInfoMgr.GetAttrGroupByID(attrList[i]);
				if (!dicStoneAttr.ContainsKey(b))
				{
					//物品无此属性，将物品过滤
					hasAttr = false;
					break;
				}
				nScore += dicStoneAttr[b].m_nAddedValue;
			}
			if (!hasAttr)
			{
				nScore = 0;
			}
			return nScore;
		}

        /// <summary>
        /// Sums, over all of the seal's groups, the added value times the catwalk percentage for
        /// that group. Current-season groups add to the total and others subtract from it. Example:
        /// (value 10, rate 5, in season) and (value 4, rate 3, off season) give 50 - 12 = 38. Null
        /// entries are logged and skipped.
        /// </summary>
        public static float GetStoneAttrTotalScore(uint stoneID)
        {
            float nScore = 0;
            List<StoneAddedValueInfo> tmList = HandbookInfoMgr.GetGroupListByID(stoneID);
            for (int i = 0; i < tmList.Count; i++)
            {
                StoneAddedValueInfo gtStoneInfo = tmList[i];
                if (gtStoneInfo != null)
                {
                    short addrate = CatWalkData.GetClothAttrPercent(gtStoneInfo.m_nGroupID);
                    float addValue = gtStoneInfo.m_nAddedValue * addrate;
                    if (CatWalkData.IsCurrentSeasonAttr(gtStoneInfo.m_nGroupID))
                    {
                        nScore += addValue;
                    }
                    else
                    {
                        nScore -= addValue;
                    }
                }
                else
                {
                    Debug.LogError("ClothAttributeData GetStoneAttrTotalScore, gtStoneInfo can not be null. ");
                }
            }
            return nScore;
        }
    }
}
