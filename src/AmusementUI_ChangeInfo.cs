/*
 * Panel for editing the current amusement room's name and password. InitChangeInfo fills the
 * inputs from AmusementData, and confirming sends them through AmusementUI_Control and then hides
 * the panel.
 */
using UnityEngine;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Common;

public class AmusementUI_ChangeInfo : MonoBehaviour
{
    [SerializeField]
    private AmusementUI_Control m_Control;

    [SerializeField]
    private UIInput m_RoomName;
    [SerializeField]
    private UIInput m_RoomPwd;

    public void InitChangeInfo()
    {
        m_RoomName.text = AmusementData.m_RoomName;
        m_RoomPwd.text = AmusementData.m_RoomPwd;
    }

    private void OnConfirmClick()
    {
        // A password containing Chinese characters is refused with a tip box, and the panel stays
        // open.
        if (!CommonFunc.HasChinese(m_RoomPwd.text))
        {
            m_Control.RequestChangeInfo(m_RoomName.text, m_RoomPwd.text);
            this.gameObject.SetActive(false);
        }
        else
        {
            string strError = SystemTips.GetTipsContent("Login_RegChinesePwd");
            TipsBoxMgr.ShowOKTipsBox(strError, null);
        }
    }

    private void OnCancelClick()
    {
        this.gameObject.SetActive(false);
    }
}
