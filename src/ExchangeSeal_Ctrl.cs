/*
 * Window for the exchange-seal activity reward. On show, if the shared activity data holds
 * rewards, it fills the title, content, reminder and reward list, then clears that data so the
 * same rewards are not shown again. Closing broadcasts a guide-arrow message and hides the window.
 */
using UnityEngine;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;

public class ExchangeSeal_Ctrl : UIWnd
{
    [SerializeField]
    private UILabel m_Title;

    [SerializeField]
    private UILabel m_Content;

    [SerializeField]
    private UILabel m_Remind;

    [SerializeField]
    private RewardUI_RewardList m_RewardList;

    public override void OnShowWnd(WndData wndData)
    {
        InitInfo();
        base.OnShowWnd(wndData);
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }

    private void InitInfo()
    {
        ExchangeSealInfo exchangeSealInfo = AllActivityData.m_ExchangeSealInfo;
        // With no rewards, the labels and list keep whatever they showed before.
        if (exchangeSealInfo.mListRewardElem.Count > 0)
        {
            m_Title.text = exchangeSealInfo.mTitle;
            m_Content.text = exchangeSealInfo.mContent;
            m_Remind.text = SystemTips.GetTipsContent("ExchangeSeal_Rewind");
            // A new list is built before ClearData runs, so the reward UI gets its own list rather
            // than the data object's.
            InitRewardItemList(new System.Collections.Generic.List<RewardItemElem>(exchangeSealInfo.mListRewardElem));
            exchangeSealInfo.ClearData();
        }
    }

    private void InitRewardItemList(System.Collections.Generic.List<RewardItemElem> itemList)
    {
        m_RewardList.InitItemList(itemList, 0, 0);
    }

    private void OnClickCloseBtn()
    {
        // The broadcast is sent in a mode that does not require a listener.
        Messenger.Broadcast("NewGuide_ShowGuideArrow", MessengerMode.DONT_REQUIRE_LISTENER);
        UIMgr.HideUI(UIID);
    }
}
