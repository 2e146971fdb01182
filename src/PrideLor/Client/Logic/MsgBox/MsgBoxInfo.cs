using PrideLor.Client.Common;
using UnityEngine;

namespace PrideLor.Client.Logic.MsgBox
{
    /// <summary>
    /// On opening, m_strFuncName is sent to m_Target with m_Data, or the m_UIFlag window is opened with it.
    /// </summary>
    public class MsgBoxInfo
    {
        public MsgBoxInfoType m_Type;
        public string m_strTitle = string.Empty;
        public object m_Data;
        public GameObject m_Target;
        public string m_strFuncName = string.Empty;
        public UIFlag m_UIFlag = UIFlag.none;
    }
}
