/*
 * Pops up an invitation to an amusement room with a 30-second countdown. OnShowWnd takes the
 * invite from the window's extra data and fills in the inviter's name, coloured by VIP level, and
 * the room label. Every reply, whether from a button or the timeout, goes through ResponseInvite,
 * which sends the answer with the room ID and closes the window.
 */
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Invitee;
using PrideLor.Client.Logic.VIP;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Amusement;
using UnityEngine;

public class AmusementInvite_Control : UIWnd
{
    [SerializeField] private UILabel m_RoleName;
    [SerializeField] private UILabel m_RoomInfo;
    [SerializeField] private UILabel m_TimeRemain;

    private AmusementInviteData m_InviteData;
    /// <summary>
    /// Seconds left to answer; InitInviteInfo resets it to 30, and Update lowers it every frame.
    /// </summary>
    private float m_Time = 30.0f;

    //不需要打开ui效果
    public override void OnShowWnd(WndData wndData)
    {
        if (wndData != null && wndData.ExData != null)
        {
            m_InviteData = (AmusementInviteData)wndData.ExData;
            InitInviteInfo();
        }

        base.OnShowWnd(wndData);
    }

    private void Update()
    {
        m_Time -= Time.deltaTime;
        // The cast truncates: with 0.7 s left nShowTime is 0 and the invite is declined, and at
        // 29.4 s the label reads 00:29.
        int nShowTime = (int)m_Time;

        if (nShowTime <= 0)
        {
            ResponseInvite(false);
        }
        else
        {
            m_TimeRemain.text = "00:" + nShowTime.ToString("D2");
        }
    }

    //玩乐馆和所有房间在一起 必须跳转后判断类型
    private void InitInviteInfo()
    {
        if (m_InviteData == null)
        {
            Debug.Log("Init Invite Info Error: data is null");
            return;
        }

        m_Time = 30.0f;
        m_TimeRemain.text = "00:30";
        // The ID is zero-padded to three digits and placed before the name, so room 7 shows 007
        // followed by the name.
        m_RoomInfo.text = m_InviteData.m_RoomID.ToString("D3") + m_InviteData.m_RoomName;
        m_RoleName.text = m_InviteData.m_RoleName;

        ushort nVIPLv = 0;

        // Players without VIP and players at VIP level 0 both get the level 0 colour.
        if (m_InviteData.m_IsVIP && m_InviteData.m_VIPLevel > 0)
        {
            nVIPLv = m_InviteData.m_VIPLevel;
        }

        m_RoleName.color = VIPData.GetVIPNameColor(nVIPLv);
    }

    //点击查看玩家信息
    private void OnClickInfoBtn()
    {
        MainLogic.RequestViewInfocard(m_InviteData.m_RoleID);
    }

    //接受按钮
    private void OnConfirmClick()
    {
        ResponseInvite(true);
    }

    //拒绝按钮
    private void OnClickCancelBtn()
    {
        ResponseInvite(false);
    }

    private void ResponseInvite(bool accept)
    {
        GameMsg_C2S_AmusementInviteResponse msg = new GameMsg_C2S_AmusementInviteResponse();
        msg.m_bAccept = accept;
        msg.m_nRoomID = m_InviteData.m_RoomID;
        NetworkMgr.SendMsg(msg);

        UIMgr.HideUI(UIID);
    }
}
