/*
 * Keeps the client-side state of the dance group BigMama activity in static fields: activity
 * state, current stage, winner info, reward state, guide flags, the spawned NPC dancers and two
 * repeating chat hints. DanceGroupBigMamaLogic pushes server updates in through NoticeBigMamaState
 * and the Sync methods. Callers drive SendBigMamaOpenChat and SendBigMamaSucChat by passing
 * elapsed time. The CreateBigMamaPlayer coroutine builds the scene. DestroyBigMamaPlayer followed
 * by DestroyRoom tears it down, called directly, through DestroyWholeRoom, or through
 * QuitBigMamaRoom, which then also returns to the world view.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Data.DanceGroup;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic.Chat;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Vehicle;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.SystemSetting;
using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Logic.DanceGroup
{
    public class DanceGroupBigMamaData
    {
        /// <summary>
        /// Starts true. Once CheckNeedGuid finds the guide finished, it stays false.
        /// </summary>
        public static bool m_bNeedGuide = true;

        /// <summary>
        /// 0 ended, 1 open, 2 boss beaten, as set by NoticeBigMamaState.
        /// </summary>
        public static byte m_nCurActivityState = 0;

        public static ushort m_nCurStageRound = 0;

        public static byte m_nCurStageMode = 0;

        public static uint m_nTargetScore = 0;

        /// <summary>
        /// In SendBigMamaSucChat, 0 and 1 select an NPC name for the success chat and 2 selects the
        /// player name in m_strRoleName.
        /// </summary>
        public static byte m_nBeaterType = 0;

        public static string m_strRoleName = string.Empty;

        /// <summary>
        /// The success chat is sent only while this is 1. Claiming the formal reward sets it to 2.
        /// </summary>
        public static byte m_nRewardState = 0;

        public static string m_strRule = string.Empty;

        public static bool m_bInGuide = false;

        public static bool m_bSkipGuide = false;

        public static bool m_bGetGuideReward = false;

        public static bool m_bCurStageWin = false;

        public static bool m_bHadRoom = false;

        /// <summary>
        /// QuitBigMamaRoom waits while this is true before tearing anything down.
        /// </summary>
        public static bool m_bIsCreatingRoom = false;

        /// <summary>
        /// The main player taken into the BigMama scene. DestroyBigMamaPlayer restores its
        /// transform and clears this reference.
        /// </summary>
        public static PlayerBase m_MainPlayer = null;
        public static List<PlayerBase> m_ListBigMamaPlayer = new List<PlayerBase>();

        public static bool m_bNeedSendOpenChat = false;

        public static bool m_bNeedSendSucChat = false;

        /// <summary>
        /// Countdowns in the units of the time passed to the Send methods. A value of 0 makes the
        /// next call post at once.
        /// </summary>
        public static float m_fSendOpenChatCD = 0f;

        public static float m_fSendSucChatCD = 0f;

        public static string m_strOpenChatContent = string.Empty;

        public static string m_strSucChatContent = string.Empty;

        /// <summary>
        /// Asks the main player only while the flag is still true. With no player or attributes, it
        /// returns the cached value unchanged.
        /// </summary>
        public static bool CheckNeedGuid()
        {
            if (m_bNeedGuide)
            {
                PlayerBase mainPlayer = CommonLogicData.MainPlayer;
                if (mainPlayer != null && mainPlayer.RoleAttr != null)
                {
                    m_bNeedGuide = !mainPlayer.RoleAttr.HasFinishGuide(GuideType.BigMamaComplete);
                }
            }
            return m_bNeedGuide;
        }

        /// <summary>
        /// Only states 0, 1 and 2 are handled; any other value changes nothing. State 1 is applied
        /// only from state 0, so a repeated 1, or a 1 after a 2, is ignored and starts no second
        /// open chat.
        /// </summary>
        public static void NoticeBigMamaState(byte state)
        {
            if (state == 0)
            {//活动结束，清除所有信息
                m_nCurActivityState = state;
                m_nCurStageRound = 0;
                m_nCurStageMode = 0;
                m_nTargetScore = 0;
                m_nBeaterType = 0;
                m_strRoleName = string.Empty;
                m_nRewardState = 0;

                m_bNeedSendOpenChat = false;
                m_bNeedSendSucChat = false;
                m_strOpenChatContent = string.Empty;
                m_strSucChatContent = string.Empty;
            }
            else if (state == 1)
            {//活动开启
                if (m_nCurActivityState == 0)
                {//如果之前活动是结束状态，则要发送活动开启聊天消息
                    m_nCurActivityState = state;
                    if (!m_bNeedSendOpenChat)
                    {
                        m_bNeedSendOpenChat = true;
                        m_bNeedSendSucChat = false;
                        // A zero countdown lets the next SendBigMamaOpenChat call post straight
                        // away.
                        m_fSendOpenChatCD = 0f;
                        m_strSucChatContent = string.Empty;
                    }
                }
            }
            else if (state == 2)
            {//挑战boss成功
                m_nCurActivityState = state;
                // Entering state 2 switches from the open hint to the success hint. If a success
                // hint is already pending, its countdown and content are kept.
                if (!m_bNeedSendSucChat)
                {
                    m_bNeedSendSucChat = true;
                    m_bNeedSendOpenChat = false;
                    m_fSendSucChatCD = 0f;
                    m_strOpenChatContent = string.Empty;
                }
            }
        }

        public static void SyncBigMamaStageInfo(ushort round, byte mode, uint score)
        {
            m_nCurStageRound = round;
            m_nCurStageMode = mode;
            m_nTargetScore = score;
        }

        public static void SyncBigMamaSuccessInfo(byte beaterType, string beaterName, byte rewardState)
        {
            m_nBeaterType = beaterType;
            m_strRoleName = beaterName;
            m_nRewardState = rewardState;
        }

        /// <summary>
        /// Unlike NoticeBigMamaState(0) and DestroyWholeRoom, this leaves m_nCurActivityState and
        /// both countdowns untouched.
        /// </summary>
        public static void ClearBigMamaInfo()
        {
            m_nCurStageRound = 0;
            m_nCurStageMode = 0;
            m_nTargetScore = 0;
            m_nBeaterType = 0;
            m_strRoleName = string.Empty;
            m_nRewardState = 0;

            m_bNeedSendOpenChat = false;
            m_bNeedSendSucChat = false;
            m_strOpenChatContent = string.Empty;
            m_strSucChatContent = string.Empty;
        }

        /// <summary>
        /// Resets all fields at once, then tears down the dancers and room over later frames
        /// through a coroutine. m_MainPlayer and the dancer list stay filled until that coroutine
        /// runs.
        /// </summary>
        public static void DestroyWholeRoom()
        {
            m_nCurActivityState = 0;
            m_nCurStageRound = 0;
            m_nCurStageMode = 0;
            m_nTargetScore = 0;
            m_nBeaterType = 0;
            m_strRoleName = string.Empty;
            m_nRewardState = 0;

            m_bNeedSendOpenChat = false;
            m_bNeedSendSucChat = false;
            m_fSendOpenChatCD = 0f;
            m_fSendSucChatCD = 0f;
            m_strOpenChatContent = string.Empty;
            m_strSucChatContent = string.Empty;

            //AddCoroutine
            MainCoroutine.mainCoroutine.StartCoroutine(DestroyBigMamaPlayerAndRoom());
        }

        private static System.Collections.IEnumerator DestroyBigMamaPlayerAndRoom()
        {
            System.Collections.IEnumerator itor = DestroyBigMamaPlayer();
            // Advances the inner teardown once per frame. DestroyRoom runs only after that
            // teardown has finished.
            while (itor.MoveNext()) { yield return null; }

            DestroyRoom();
        }

        public static void DestroyRoom()
        {
            m_MainPlayer = null;
            m_ListBigMamaPlayer.Clear();
            m_bHadRoom = false;
            m_bIsCreatingRoom = false;
        }

        /// <summary>
        /// Waits out any room creation still running, then tears down. After that it asks for a
        /// return to the world view, carrying a BigMamaSwitchInfo aimed at ui_mydancegroup.
        /// </summary>
        public static System.Collections.IEnumerator QuitBigMamaRoom()
        {
            while (m_bIsCreatingRoom)
            {
                yield return null;
            }

            System.Collections.IEnumerator itor = DestroyBigMamaPlayer();
            while (itor.MoveNext()) { yield return null; }

            DestroyRoom();

            BackToWorldData tempData = new BackToWorldData();
            BigMamaSwitchInfo tempInfo = new BigMamaSwitchInfo(UIFlag.ui_mydancegroup, null);
            tempData.m_SecondFlagToWorld = tempInfo;

            if (CommonLogicData.UnityLogic != null)
            {
                itor = CommonLogicData.UnityLogic.BackToWorld(UIFlag.ui_world, tempData);
                while (itor.MoveNext()) { yield return null; }
            }
        }

        /// <summary>
        /// Records the main player so it can be restored later, and creates a role logic per NPC,
        /// where an NPC with sex 1 becomes a boy. It then builds physics for all dancers side by
        /// side: each frame advances every pending enumerator and drops the ones that have
        /// finished.
        /// </summary>
        public static System.Collections.IEnumerator CreateBigMamaPlayer()
        {
            m_MainPlayer = CommonLogicData.MainPlayer;
            List<BigMamaNpcData> tempNpcList = DanceGroupMgr.GetBigMamaNpc();
            for (int i = 0; i < tempNpcList.Count; ++i)
            {
                BigMamaNpcData tempData = tempNpcList[i];
                if (tempData != null && CommonLogicData.UnityLogic != null)
                {
                    BriefAttr tempBriefAttr = new BriefAttr();
                    tempBriefAttr.m_nRoleID = tempData.m_nNpcID;
                    tempBriefAttr.m_strRoleName = tempData.m_strNpcName;
                    tempBriefAttr.m_bIsBoy = ((tempData.m_nNpcSex == 1) ? true : false);
                    PlayerBase tempPlayer = CommonLogicData.UnityLogic.CreateRoleLogic(tempBriefAttr, true, null, null);
                    m_ListBigMamaPlayer.Add(tempPlayer);
                }
            }

            List<System.Collections.IEnumerator> createlist = new List<System.Collections.IEnumerator>();
            for (int i = 0; i < m_ListBigMamaPlayer.Count; ++i)
            {
                PlayerBase tempPlayer = m_ListBigMamaPlayer[i];
                if (tempPlayer != null)
                {
                    System.Collections.IEnumerator itor = tempPlayer.CreatePhysics(true, PhysicsType.BigMama, (byte)tempPlayer.RoleAttr.RoleID);
                    createlist.Add(itor);
                }
            }

            while (createlist.Count != 0)
            {
                yield return null;
                for (int i = 0; i < createlist.Count; i++)
                {
                    if (!createlist[i].MoveNext())
                    {
                        createlist.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the main player back to a neutral state: detached, with zero rotation, at the
        /// origin, with default movement, on the Player layers, with no chat bubble and its vehicle
        /// unloaded. Then it destroys each NPC one after another and empties the list.
        /// </summary>
        public static System.Collections.IEnumerator DestroyBigMamaPlayer()
        {
            System.Collections.IEnumerator itor = null;
            if (m_MainPlayer != null)
            {
                m_MainPlayer.transform.parent = null;
                m_MainPlayer.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                m_MainPlayer.transform.position = Vector3.zero;
                m_MainPlayer.PlayerMoveType = SystemManager.SysMgr.m_DefPlayerMoveType;

                m_MainPlayer.ChangeCurrentLayer(GameLayer.Player, GameLayer.Player_UI);
                m_MainPlayer.HideChatBubble();

                VehicleData.QuitRoom(4);
                itor = m_MainPlayer.UnloadVehicleAsync(false);
                while (itor.MoveNext()) { yield return null; }

                m_MainPlayer = null;
            }

            for (int i = 0; i < m_ListBigMamaPlayer.Count; ++i)
            {
                PlayerBase tempPlayer = m_ListBigMamaPlayer[i];
                if (tempPlayer != null)
                {
                    itor = tempPlayer.DestroyPlayer();
                    while (itor.MoveNext()) { yield return null; }
                }
            }
            m_ListBigMamaPlayer.Clear();
        }

        /// <summary>
        /// Called with elapsed time. While the activity is open and the hint is wanted, it loads
        /// the text once and posts it whenever the countdown reaches zero, then rearms it to 1200.
        /// For example, a countdown of 0 with time 0.5 becomes -0.5, so the hint posts and the
        /// countdown resets to 1200. Otherwise the hint is switched off, its text dropped and the
        /// countdown rearmed.
        /// </summary>
        public static void SendBigMamaOpenChat(float time)
        {
            if (m_bNeedSendOpenChat && m_nCurActivityState == 1)
            {
                if (string.IsNullOrEmpty(m_strOpenChatContent))
                {
                    m_strOpenChatContent = SystemTips.GetTipsContent("BigMama_ActivityOpenChat");
                }

                m_fSendOpenChatCD -= time;
                if (m_fSendOpenChatCD <= 0f)
                {
                    m_fSendOpenChatCD = 1200f;

                    ChatData.AddChatHint(ChatChannel.DanceGroup, m_strOpenChatContent, 2);
                }
            }
            else
            {
                m_bNeedSendOpenChat = false;
                m_fSendOpenChatCD = 1200f;
                m_strOpenChatContent = string.Empty;
            }
        }

        /// <summary>
        /// Follows the same pattern with a 600 countdown, but only while the state is 2 and the
        /// reward state is 1.
        /// </summary>
        public static void SendBigMamaSucChat(float time)
        {
            if (m_bNeedSendSucChat && m_nCurActivityState == 2 && m_nRewardState == 1)
            {//挑战boss胜利
                if (string.IsNullOrEmpty(m_strSucChatContent))
                {
                    string tempStr = string.Empty;
                    // A beater type other than 0, 1 or 2 leaves the content empty, so the text
                    // lookup is tried again on each call.
                    if (m_nBeaterType == 0)
                    {
                        tempStr = SystemTips.GetTipsContent("BigMama_XiaoLian");
                        m_strSucChatContent = SystemTips.GetTipsContent("BigMama_NpcSuccessChat", string.Empty, tempStr);
                    }
                    else if (m_nBeaterType == 1)
                    {
                        tempStr = SystemTips.GetTipsContent("BigMama_XiaoRuan");
                        m_strSucChatContent = SystemTips.GetTipsContent("BigMama_NpcSuccessChat", string.Empty, tempStr);
                    }
                    else if (m_nBeaterType == 2)
                    {
                        m_strSucChatContent = SystemTips.GetTipsContent("BigMama_PlayerSuccessChat", string.Empty, m_strRoleName);
                    }
                }

                m_fSendSucChatCD -= time;
                if (m_fSendSucChatCD <= 0f)
                {
                    m_fSendSucChatCD = 600f;
                    ChatData.AddChatHint(ChatChannel.DanceGroup, m_strSucChatContent, 2);
                }
            }
            else
            {
                m_bNeedSendSucChat = false;
                m_fSendSucChatCD = 600f;
                m_strSucChatContent = string.Empty;
            }
        }
    }
}
