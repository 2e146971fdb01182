using System.Collections.Generic;
using PrideLor.Client.Common;
using UnityEngine;

namespace PrideLor.Client.Logic.MsgBox
{
    /// <summary>
    /// The entries waiting in the player's message box, oldest first.
    /// </summary>
    public class MsgBoxData
    {
        public static List<MsgBoxInfo> m_ListMsgBoxInfo = new List<MsgBoxInfo>();

        /// <summary>
        /// An entry that opens the window with the data; the title names its sender.
        /// </summary>
        public static void AddMsg(MsgBoxInfoType type, UIFlag uiFlag, object data, string title)
        {
            MsgBoxInfo info = new MsgBoxInfo();
            info.m_Type = type;
            info.m_UIFlag = uiFlag;
            info.m_Data = data;
            info.m_strTitle = title;
            m_ListMsgBoxInfo.Add(info);
        }

        public static void AddMsg(MsgBoxInfoType type, UIFlag uiFlag)
        {
            AddMsg(type, uiFlag, null, string.Empty);
        }

        public static void AddTipMsg(MsgBoxInfoType type, string title, TipInfo tip, GameObject target, string funcName)
        {
            MsgBoxInfo info = new MsgBoxInfo();
            info.m_Type = type;
            info.m_strTitle = title;
            info.m_Data = tip;
            info.m_Target = target;
            info.m_strFuncName = funcName;
            m_ListMsgBoxInfo.Add(info);
        }

        public static void ClearMsgBoxCache()
        {
            m_ListMsgBoxInfo.Clear();
        }
    }
}
