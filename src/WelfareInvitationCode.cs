/*
 * Drives the invitation-code welfare entry: a click requests inviter info from the server and
 * waits for a success or failure reply, visibility follows a system-settings flag, and the badge
 * state comes from the accumulated invitation rewards.
 */
using System.Collections.Generic;

using PrideLor.Client.Network;
using PrideLor.Client.Network.SystemSetting;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Loading;

public class WelfareInvitationCode : IWelfare
{
    public void OnClickBtn()
    {
        GameMsg_C2S_GetInvitationInviterInfo getInvInfo = new GameMsg_C2S_GetInvitationInviterInfo();
        NetworkMgr.SendMsg(getInvInfo);

        // The wait covers both reply types, so either outcome ends it.
        MsgWaitMgr.StartWaiting(new GameMsgType[] { GameMsgType.MSG_S2C_GetInvitationInviterInfoSuc ,GameMsgType.MSG_S2C_GetInvitationInviterInfoFail});
    }

    public bool IsOpening()
    {
        return SystemManager.SysMgr.m_InvitationIsOpen;
    }

    public string GetSpritName()
    {
        return "t_fl_zm";
    }

    public bool GetState()
    {
        bool hasGetAward = false;
        Dictionary<byte, BindInvCodeRewardInfo> infoDic = RecruitData.m_AcculumateRewardDic;
        foreach (KeyValuePair<byte, BindInvCodeRewardInfo> kvp in infoDic)
        {
            BindInvCodeRewardInfo info = kvp.Value;
            // Any reward still marked 0 turns the badge on; an empty dictionary leaves it false.
            if (info.m_nReceivedFlag == 0)
            {
                hasGetAward = true;
            }
        }
        
        return hasGetAward;
    }
}	
