/*
 * Connects four server cloth-group messages to the static ClothGroupData cache. Each handler casts
 * the message directly, so a message of the wrong type throws. Errors are shown as OK tip boxes
 * and leave the cache unchanged. The select and rename handlers broadcast an event whether or not
 * they succeeded, so listeners should re-read the cache rather than assume success.
 */
using System;
using PrideLor.Client.Common;
using PrideLor.Client.Common.DataDrivenUI;
using PrideLor.Client.Common.Exceptions;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Data.UIModel.DataModel;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Logic.CosmeticRoomLogic;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Player;
using PrideLor.Client.WidgetEx;
using UnityEngine;

namespace PrideLor.Client.Logic.Cloth
{
	/// <summary>
	/// Cloth [group] logic.
	/// </summary>
	public class ClothGroupLogic : BaseLogic
	{
		public ClothGroupLogic (NetMsgObserver netObserver)
			: base (netObserver)
		{
		}

		public override void RegistNetMessage ()
		{
			base.RegistNetMessage ();
			NetObserver.AddNetMsgProcessor (GameMsgType.MSG_S2C_GetClothGroups, OnGetClothGroups);
			NetObserver.AddNetMsgProcessor (GameMsgType.MSG_S2C_SelectClothGroupRes, OnSelectClothGroup);
			NetObserver.AddNetMsgProcessor (GameMsgType.MSG_S2C_UpdateClothGroupRes, OnUpdateClothGroup);
			NetObserver.AddNetMsgProcessor (GameMsgType.MSG_S2C_UpdateClothGroupNameRes, OnUpdateClothGroupName);
		}

		public static ClothGroupLogic CreateLogic (NetMsgObserver netObserver)
		{
			return new ClothGroupLogic (netObserver);
		}

		#region 服务器发送的消息

		// 服务器发来饰品组信息
		private void OnGetClothGroups (GameMsgBase msg)
		{
			GameMsg_S2C_GetClothGroups msgInfo = (GameMsg_S2C_GetClothGroups)msg;
			ClothGroupData.SerializeClothGroup(msgInfo);
		}

		// 服务器选中饰品组
		private void OnSelectClothGroup (GameMsgBase msg)
		{
			GameMsg_S2C_SelectClothGroupRes msgInfo = (GameMsg_S2C_SelectClothGroupRes)msg;

			// [注意]服务器切换饰品组后首先会发465消息（需按错误消息处理）
			if (msgInfo.m_strError.Contains("SelectClothGroup"))
			{
				string res = SystemTips.GetTipsContent(msgInfo.m_strError);
				TipsBoxMgr.ShowOKTipsBox(res, null);
			}
			else
			{
				// 然后再发534消息（切换饰品组成功）
				ClothGroupData.SelectClothGroup(msgInfo);
			}

			// Sent for failure as well as success, so listeners refresh in both cases.
			Messenger.Broadcast("ClothGroup_SelectGroup");
		}

		// 服务器更新饰品组的部分饰品
		private void OnUpdateClothGroup (GameMsgBase msg)
		{
			GameMsg_S2C_UpdateClothGroupRes msgInfo = (GameMsg_S2C_UpdateClothGroupRes)msg;

			// Only an empty error string applies the new item list; otherwise the general and
			// per-item errors are shown together.
			if (string.IsNullOrEmpty(msgInfo.m_strError))
			{
				ClothGroupData.UpdateClothGroupInfo(msgInfo);
			}
			else
			{
				// 错误提示
				ClothGroupData.SetErrorCloth(msgInfo.m_strError, msgInfo.m_listClothError);
			}
		}

		// 服务器更新饰品组的名称
		private void OnUpdateClothGroupName (GameMsgBase msg)
		{
			GameMsg_S2C_UpdateClothGroupNameRes msgInfo = (GameMsg_S2C_UpdateClothGroupNameRes)msg;
			
			if (string.IsNullOrEmpty(msgInfo.m_strError))
			{
				ClothGroupData.UpdateClothGroupName(msgInfo);
			}
			else
			{
				string res = SystemTips.GetTipsContent(msgInfo.m_strError);
				TipsBoxMgr.ShowOKTipsBox(res, null);
			}
			
			// Like the select handler, this event fires after either outcome.
			Messenger.Broadcast("ClothGroup_ChangeGroupName");
		}
		#endregion
	}
}
