/*
 * Keeps a static client-side cache of the player's cloth groups, filled from server messages.
 * SerializeClothGroup replaces the whole list and rebuilds the group-id dictionary; the update
 * methods change groups in place through that dictionary, so they have no effect before it is
 * filled. SelectClothGroup records the chosen group, shows any per-item errors, and rebuilds
 * m_dicCurrentEquip as cloth type to item id. Items reported in error are left out of
 * m_dicCurrentEquip. ClearClothGroupCache resets every field.
 */
using System;
using System.Text;
using System.Collections.Generic;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network.Item;
using UnityEngine;

namespace PrideLor.Client.Logic.Cloth
{
	public class ClothGroupData
	{
		public ClothGroupData ()
		{
		}
		public static byte m_nCurrentGroupID = 0; // 当前装备饰品组
		public static List<ClothGroupInfo> m_listClothGroup = new List<ClothGroupInfo> (); // 饰品组信息
		public static Dictionary<byte, ClothGroupInfo> m_dicClothGroup = new Dictionary<byte, ClothGroupInfo> (); // 饰品组信息
		/// <summary>
		/// Maps cloth type to item id for the items of the selected group that the server did not
		/// reject; it is rebuilt only by SetCurrentEquip.
		/// </summary>
		public static Dictionary<byte, uint> m_dicCurrentEquip = new Dictionary<byte, uint> (); // 当前装备饰品信息

		// 序列化饰品组
		public static void SerializeClothGroup (GameMsg_S2C_GetClothGroups msg)
		{
			m_nCurrentGroupID = msg.m_nCurGroup;
			// The message's list itself is kept, not copied. The dictionary is rebuilt from it,
			// and a repeated group id would make Dictionary.Add throw.
			m_listClothGroup = msg.m_listClothGroup;
			m_dicClothGroup.Clear ();

			int count = m_listClothGroup.Count;
			for (int i = 0; i < count; ++i)
			{
				ClothGroupInfo groupInfo = m_listClothGroup[i];
                if (groupInfo != null)
                {
                    m_dicClothGroup.Add(groupInfo.m_nGroupID, groupInfo);
                }
                else
                {
                    Debug.LogError("ClothGroupData SerializeClothGroup failed.ClothGroupInfo can not be null.");
                }
			}
		}

		// 清除缓存数据
		public static void ClearClothGroupCache()
		{
			m_nCurrentGroupID = 0;
			m_listClothGroup.Clear ();
			m_dicClothGroup.Clear ();
			m_dicCurrentEquip.Clear();
		}

		// 设置当前装备的饰品组
		public static void SelectClothGroup (GameMsg_S2C_SelectClothGroupRes msg)
		{
			m_nCurrentGroupID = msg.m_nSelectGroup;
			List<uint> listErrorCloth = new List<uint>();
			List<ClothGroupErrorInfo> listError = msg.m_listClothError;
			int count = listError.Count;
			for (int i = 0; i < count ; ++i)
			{
				ClothGroupErrorInfo error = listError[i];
                if (error != null)
                {
                    listErrorCloth.Add(error.m_nItemID);
                }
                else
                {
                    Debug.LogError("ClothGroupData SelectClothGroup failed.ClothGroupInfo can not be null.");
                }
			}
			// The full error list is passed on, null entries included; SetErrorCloth logs those
			// separately.
			SetErrorCloth(msg.m_strError, msg.m_listClothError);
			// The error ids collected above keep rejected items out of the rebuilt equip map.
			SetCurrentEquip(msg.m_nSelectGroup, listErrorCloth);
		}

		// “只更新饰品”是同一个组内的，“更新饰品组的名称”对应的是组编号和新名称。
		// 更新饰品组的部分饰品（组内的，并不是换组）
		public static void UpdateClothGroupInfo (GameMsg_S2C_UpdateClothGroupRes msg)
		{
			byte update = msg.m_nUpdateGroup;
			if (m_dicClothGroup.ContainsKey(update))
			{
				// The group's item list is replaced wholesale, but m_dicCurrentEquip is not
				// rebuilt here. Unknown group ids are ignored.
				m_dicClothGroup[update].m_listClothInfo =  msg.m_listClothInfo;
			}
		}

		// 更新饰品组的名称
		public static void UpdateClothGroupName (GameMsg_S2C_UpdateClothGroupNameRes msg)
		{
			byte update = msg.m_nUpdateGroup;
			if (m_dicClothGroup.ContainsKey(update))
			{
				m_dicClothGroup[update].m_strGroupName = msg.m_strNewName;
			}
		}

		// 给出错误提示
		public static void SetErrorCloth (string strError, List<ClothGroupErrorInfo> listError)
		{
			// 服务器发来错误消息
			if (!string.IsNullOrEmpty(strError) || listError.Count > 0)
			{
				StringBuilder errorInfo = new StringBuilder();
				errorInfo.Append(SystemTips.GetTipsContent(strError));
				errorInfo.Append("\n");
				int count = listError.Count;
				for (int i = 0; i < count; ++i)
				{
					ClothGroupErrorInfo error = listError[i];
                    if (error != null)
                    {
                        // 这里的物品不是从物品栏里构建出来的，只能直接根据物品ID一个个的取了
                        CItemInfo item = StaticData.ItemDataMgr.GetByID(error.m_nItemID);
                        if (item != null)
                        {
                            // The item name is passed as the second format argument, with the
                            // first left empty. Items unknown to static data add no line.
                            string strtmp = SystemTips.GetTipsContent(error.m_strError, new string[] { string.Empty, item.m_strName });
                            errorInfo.Append(strtmp);
                            errorInfo.Append("\n");
                        }
                    }
                    else
                    {
                        Debug.LogError("ClothGroupData SetErrorCloth failed.ClothGroupErrorInfo can not be null.");
                    }
					
				}
				string andmores = errorInfo.ToString();
				TipsBoxMgr.ShowOKTipsBox(andmores, null);
			}
		}

		// 设置当前的饰品：也就是服务器更新后真正可穿戴上的
		public static void SetCurrentEquip (byte groupid, List<uint> errorCloth)
		{
			// The map is cleared first, so an unknown group id leaves it empty.
			m_dicCurrentEquip.Clear();
			ClothGroupInfo curGroup = GetClothGroupByID(groupid);
			if (curGroup != null)
			{
				List<ClothGroupItemInfo> listItem = curGroup.m_listClothInfo;
				int count = listItem.Count;
				for (int i = 0; i < count; ++i)
				{
					ClothGroupItemInfo clothItem = listItem[i];
                    if (clothItem != null)
                    {
                        // 在错误消息里的不构建装备
                        if (!errorCloth.Contains(clothItem.m_nItemID))
                        {
                            // Keys are cloth types, so a group holding two items of the same type
                            // would make Add throw.
                            m_dicCurrentEquip.Add(clothItem.m_nType, clothItem.m_nItemID);
                        }
                    }
                    else
                    {
                        Debug.LogError("ClothGroupData SetCurrentEquip failed.ClothGroupItemInfo can not be null.");
                    }
					
				}
			}
		}

		// 根据groupid得到选择的饰品组
		public static ClothGroupInfo GetClothGroupByID (byte groupid)
		{
			ClothGroupInfo groupInfo = null;
			if (m_dicClothGroup.ContainsKey (groupid))
			{
				groupInfo = m_dicClothGroup[groupid];
			}
			return groupInfo;
		}

	}
}
