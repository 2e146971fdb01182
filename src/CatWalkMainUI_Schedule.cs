using System;
using UnityEngine;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.CatWalk;

/// <summary>
/// Schedule tab: each stage's start time, and the way to the replays of past fights.
/// </summary>
public class CatWalkMainUI_Schedule : MonoBehaviour
{
    // One label per stage, SigningUp first.
    [SerializeField]
    private UILabel[] m_arrTxtStageTime = null;

    public void InitSchedule()
    {
        for (int i = 0; i < m_arrTxtStageTime.Length; ++i)
        {
            long nTicks = CatWalkData.GetStageTimeTick((CatWalkTimeStage)(i + 1));
            m_arrTxtStageTime[i].text = nTicks > 0 ? new DateTime(nTicks).ToString("MM-dd HH:mm") : string.Empty;
        }
    }

    public void Release()
    {
        for (int i = 0; i < m_arrTxtStageTime.Length; ++i)
        {
            m_arrTxtStageTime[i].text = string.Empty;
        }
    }

    /// <summary>
    /// The replay window opens when the server answers with the number of records.
    /// </summary>
    void OnClickReplay()
    {
        NetworkMgr.SendMsg(new GameMsg_C2S_TShow_GetRecordListCount());
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_TShow_GetRecordListCountRes);
    }
}
