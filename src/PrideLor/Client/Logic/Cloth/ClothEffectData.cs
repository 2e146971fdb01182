/*
 * Data holders for the cloth effect UI: the parameter passed to the success window, a suit paired
 * with its completion progress, and per-group display rows. A ClothEffect_GroupUIInfo is built
 * with one row per effect info, each holding that effect's max level and a display name.
 * OnEquipItem is then called per equipped effect to fill in current levels and count completed
 * rows. ClothEffectData.GetSuitData joins a suit's static info with the handbook progress.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Data.Tips;

namespace PrideLor.Client.Logic.Cloth
{
	public enum ClothEffectSucType
	{
		UnLock,
		LevelUp,
		Replace,
	}

	/// <summary>
	/// Passed to the effect success window. m_SucType says whether the effect was unlocked,
	/// levelled up or replaced.
	/// </summary>
	public class ClothEffectSucWndParm
	{
		public ClothEffectSucType m_SucType;
		public uint m_ItemType;
		public uint m_EffectId;
	}

	public class ClothEffectSuitData
	{
		private ClothEffectSuitInfo m_SuitInfo;
		public ClothEffectSuitInfo SuitInfo
		{
			get
			{
				return m_SuitInfo;
			}
			set
			{
				m_SuitInfo = value;
			}
		}

		public uint m_Progress;// 完成度
	}

	#region 炫光组件UI显示数据类
	public class ClothEffect_GroupItemUIInfo
	{
		public ushort m_ClothType = 0; // 饰品的类型
		public string m_EffectName = string.Empty; // 炫光名字
		public bool m_bEquip = false; // 当前组件里此类饰品是否装备
        /// <summary>
        /// Only OnEquipItem sets this above 0.
        /// </summary>
        public ushort m_CurLevel = 0;// 0表示对应的饰品没有装备上或者没有获得该类型饰品
		public ushort m_MaxLevel = 0;// 最高等级

		public override string ToString()
		{
			return string.Format("ClothType : {0},m_bEquip : {1},EffectName : {2},curLevel: {3},MaxLevel: {4}",
				m_ClothType, m_bEquip, m_EffectName, m_CurLevel, m_MaxLevel);
		}
	}

	public class ClothEffect_GroupUIInfo
	{
		public string m_Title = string.Empty; // group里的大标题
		public uint m_GroupId; // group的id，用于做排序
		/// <summary>
		/// Counts rows whose equipped level reached their max level; it is not recomputed, only
		/// incremented by OnEquipItem.
		/// </summary>
		public int m_CompleteNum = 0; // 已完全装备组件内饰品的总个数
		public int m_TotalCount = 0; // 组件总个数
		public List<ClothEffect_GroupItemUIInfo> m_ListItemInfo = new List<ClothEffect_GroupItemUIInfo>(); // 组件内包含的item类

		public ClothEffect_GroupUIInfo (string title, List<ClothEffectInfo> listClothEffectInfo, int groupCount)
		{
			m_Title = title;
			m_TotalCount = groupCount;

			// The related item's static name is preferred for display. The effect's own name is
			// used only when that item id is unknown.
			for (int i = 0; i < listClothEffectInfo.Count; i++) {
				ClothEffect_GroupItemUIInfo groupItemInfo = new ClothEffect_GroupItemUIInfo ();
				groupItemInfo.m_MaxLevel = listClothEffectInfo [i].m_Level;
				CItemInfo item = StaticData.ItemDataMgr.GetByID(listClothEffectInfo[i].m_RelatedItemId);
				if (item != null)
				{
					groupItemInfo.m_EffectName = item.m_strName;
				}
				else
				{
					groupItemInfo.m_EffectName = listClothEffectInfo[i].m_EffectName;
				}
				groupItemInfo.m_ClothType = listClothEffectInfo [i].m_ItemClothType;
				m_ListItemInfo.Add (groupItemInfo);
			}
		}
		/// <summary>
		/// Updates only the first row with the same cloth type; types with no row are ignored. Each
		/// call that lands exactly on the max level adds one to m_CompleteNum, so a repeated call
		/// for the same row counts again.
		/// </summary>
		public void OnEquipItem(ClothEffectInfo effectInfo)
		{
			for (int i = 0; i < m_ListItemInfo.Count; i++) {
				if (m_ListItemInfo [i].m_ClothType == effectInfo.m_ItemClothType) {
					m_ListItemInfo [i].m_CurLevel = effectInfo.m_Level;
					m_ListItemInfo [i].m_bEquip = true;
					if(m_ListItemInfo [i].m_MaxLevel == effectInfo.m_Level) {
						m_CompleteNum ++;
					}
					break;
				}
			}
		}

		public override string ToString()
		{
			string strinfo = string.Empty;
			strinfo += "Title : " + m_Title;
			strinfo += "Group Id : " + m_GroupId;
			for (int i = 0; i < m_ListItemInfo.Count; i++) {
				strinfo += m_ListItemInfo[i].ToString ();
			}

			return strinfo;
		}
	}
	#endregion

	public class ClothEffectData
	{
		/// <summary>
		/// SuitInfo is always set, even to null. m_Progress stays 0 unless both arguments are
		/// present and the reported progress is positive.
		/// </summary>
		public static ClothEffectSuitData GetSuitData(ClothEffectSuitInfo suitInfo, ClothEffectHandbookProgress colorInfo)
		{
			ClothEffectSuitData progessData = new ClothEffectSuitData ();
			progessData.SuitInfo = suitInfo;
			if (suitInfo != null && colorInfo != null)
			{
				uint progress = colorInfo.m_CompleteProgress;
				if (progress > 0)
				{
					progessData.m_Progress = progress;
				}	
			}
			return progessData;
		}
	}
}
