/*
 * Queues reward windows and shows them one at a time, at most one a second, only while the world
 * window is up. RegistUI enqueues; ShowUI, called each frame with the frame time, dequeues. A
 * reward either goes to the message box list or opens its window directly.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.MsgBox;

namespace PrideLor.Client.Logic
{
    /// <summary>
    /// Rewards wait here and come out one a second while the world window is shown.
    /// </summary>
    public static class ShowRewardsManage
    {
        private class RewardUI
        {
            public UIFlag m_UIFlag;
            public object m_Param;
            public bool m_bToMsgBox;
            public MsgBoxInfoType m_MsgType;
            public string m_strTitle;
        }

        /// <summary>
        /// First in, first out, so rewards show in the order they were registered.
        /// </summary>
        private static Queue<RewardUI> s_Waiting = new Queue<RewardUI>();
        /// <summary>
        /// Seconds since the last reward came out. It keeps growing while nothing can show, so
        /// after a long wait the first reward appears at once.
        /// </summary>
        private static float s_fSinceLast = 0f;

        public static void RegistUI(UIFlag uiFlag, FunctionType function, object param, bool bToMsgBox, MsgBoxInfoType msgType, string strTitle)
        {
            RewardUI reward = new RewardUI();
            reward.m_UIFlag = uiFlag;
            reward.m_Param = param;
            reward.m_bToMsgBox = bToMsgBox;
            reward.m_MsgType = msgType;
            reward.m_strTitle = strTitle;
            s_Waiting.Enqueue(reward);
        }

        public static void ShowUI(float fDeltaTime)
        {
            s_fSinceLast += fDeltaTime;
            // Example: at 0.4 s and then 0.7 s per call the timer reaches 1.1 s on the second
            // call, so one reward comes out and the timer restarts at 0.
            if (s_Waiting.Count == 0 || s_fSinceLast < 1f || !UIMgr.IsUIShowing(UIFlag.ui_world))
            {
                return;
            }
            s_fSinceLast = 0f;
            RewardUI reward = s_Waiting.Dequeue();
            if (reward.m_bToMsgBox)
            {
                MsgBoxData.AddMsg(reward.m_MsgType, reward.m_UIFlag, reward.m_Param, reward.m_strTitle);
            }
            else
            {
                UIMgr.ShowUISync(reward.m_UIFlag, reward.m_Param);
            }
        }
    }
}
