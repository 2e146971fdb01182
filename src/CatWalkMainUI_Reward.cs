/*
 * The catwalk reward tab. InitReward asks the server for the period's rewards and waits on the
 * answer. That answer and the answer to receiving a reward both run one handler, which reads the
 * shared reward data rather than the message. The handler writes the reward period as two
 * month-day hour:minute times and fills one label per reward, hiding the rest. The button asks to
 * receive the first reward in the list, by its key.
 */
using System;
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Data.Tips;

/// <summary>
/// Reward tab: lists the last period's rewards the server sends and receives the first on the button.
/// </summary>
public class CatWalkMainUI_Reward : NetMonoBehaviour
{
    [SerializeField]
    private UILabel[] m_arrTxtReward = null;
    [SerializeField]
    private UILabel m_txtTime = null;

    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestPeriodRewardRes, OnMsgRewardChange);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_GetRewardRes, OnMsgRewardChange);
    }

    public void InitReward()
    {
        NetworkMgr.SendMsg(new GameMsg_C2S_TShow_RequestPeriodReward());
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_TShow_RequestPeriodRewardRes);
    }

    /// <summary>
    /// Hides the reward labels only; the time label keeps its text.
    /// </summary>
    public void Release()
    {
        for (int i = 0; i < m_arrTxtReward.Length; ++i)
        {
            m_arrTxtReward[i].gameObject.SetActive(false);
        }
    }

    private void OnMsgRewardChange(GameMsgBase msg)
    {
        m_txtTime.text = CommonFunc.ConvertSecondToDateTime(CatWalkRewardData.RewardBeginTime).ToString("MM-dd HH:mm") + " - " +
            CommonFunc.ConvertSecondToDateTime(CatWalkRewardData.RewardEndTime).ToString("MM-dd HH:mm");
        // A null reward list counts as empty, so every label is hidden.
        int nCount = CatWalkRewardData.LastRewards != null ? CatWalkRewardData.LastRewards.Count : 0;
        for (int i = 0; i < m_arrTxtReward.Length; ++i)
        {
            if (i < nCount)
            {
                // The type's name after the underscore picks the text, e.g. "CatWalkReward_Rank".
                CatWalkRewardInfo info = CatWalkRewardData.LastRewards[i];
                string[] arrType = info.m_eType.ToString().Split('_');
                m_arrTxtReward[i].text = SystemTips.GetTipsContent("CatWalkReward_" + arrType[1], string.Empty, info.m_nCondition.ToString());
                m_arrTxtReward[i].gameObject.SetActive(true);
            }
            else
            {
                m_arrTxtReward[i].gameObject.SetActive(false);
            }
        }
    }

    void OnClickGetReward()
    {
        if (CatWalkRewardData.LastRewards != null && CatWalkRewardData.LastRewards.Count > 0)
        {
            GameMsg_C2S_TShow_GetReward msg = new GameMsg_C2S_TShow_GetReward();
            // Only the first reward is asked for; the list is read again when the answer arrives.
            msg.m_strLogID = CatWalkRewardData.LastRewards[0].m_strRewardKey;
            NetworkMgr.SendMsg(msg);
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_TShow_GetRewardRes);
        }
    }
}
