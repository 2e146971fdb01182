/*
 * Listens for the server's effect level-up result and opens the effect success window for it. The
 * window gets a LevelUp parameter carrying the item type and effect id from the message. The
 * handler is attached only once RegistNetMessage has run.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Common.DataDrivenUI;
using PrideLor.Client.Common.Exceptions;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.Scene;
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
	/// Cloth effect logic.
	/// </summary>
	public class ClothEffectLogic : BaseLogic
	{
		public ClothEffectLogic (NetMsgObserver netObserver)
			: base (netObserver)
		{
		}

		public override void RegistNetMessage ()
		{
			base.RegistNetMessage ();
			NetObserver.AddNetMsgProcessor (GameMsgType.MSG_S2C_LevelUpEffectResult, OnClothEffectLevelUpResult);
		}

		public static ClothEffectLogic CreateLogic (NetMsgObserver netObserver)
		{
			return new ClothEffectLogic (netObserver);
		}

		#region 网络消息处理
		private void OnClothEffectLevelUpResult (GameMsgBase msg)
		{
			// A message of another type casts to null and is ignored, so no window opens.
			GameMsg_S2C_LevelUpEffectResult res = msg as GameMsg_S2C_LevelUpEffectResult;
			if (res != null) {
                ClothEffectSucWndParm parm = new ClothEffectSucWndParm();
                parm.m_SucType = ClothEffectSucType.LevelUp;
                parm.m_ItemType = res.m_ItemType;
                parm.m_EffectId = res.m_EffectId;
                // The window receives the parameter object itself; the window is the only consumer
                // of these three fields.
                CommonLogicData.UnityLogic.ShowUISync(UIFlag.ui_clotheffectsuc, parm);
			}
		}
		#endregion
	}
}
