/*
 * Rebuilds the welfare list whenever the window is shown or one of four reward-related server
 * replies arrives. It releases the list's icon textures on hide. On close it hides itself and
 * broadcasts the guide-arrow message.
 */
using UnityEngine;
using PrideLor.Client.Common.Messengers;

using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;

public class Welfare_Control : UIWnd 
{
    [SerializeField]
    private WelfareItemList m_WelfareList;

    public override void OnShowWnd(WndData wndData)
    {
        InitWnd();
        base.OnShowWnd(wndData);
    }

    public override void OnHideWnd()
    {
        if (m_WelfareList != null)
        {
            m_WelfareList.ReleaseWelfareItem();
        }
        base.OnHideWnd();
    }

    private void InitWnd()
    {

        if (m_WelfareList != null)
        {
            // None with no jump means the list resets its scroll position instead of jumping.
            EWelfareType curWelType = EWelfareType.None;
            bool needAutoJump = false;
            
            m_WelfareList.InitWelfareList(needAutoJump, curWelType);
        }
    }

    void Start()
    {
        // Each of these replies re-runs InitWnd, so the badge states reflect the latest rewards.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetLongActingRechargeSucess, ReFreshInitWnd);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetUCVIPRewardStatueSuc, ReFreshInitWnd);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc, ReFreshInitWnd); //获取月卡奖励包成功
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetInvitationInviterRewardSuc, ReFreshInitWnd);
    }

    private void ReFreshInitWnd(GameMsgBase msg)
    {
        InitWnd();
    }


    private void OnClick_Close()
    {
        UIMgr.HideUI(UIID);

        Messenger.Broadcast("NewGuide_ShowGuideArrow", MessengerMode.DONT_CLEAR_MESSAGES);
    }
}
