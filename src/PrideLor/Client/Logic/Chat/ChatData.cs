using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Chat;

namespace PrideLor.Client.Logic.Chat
{
    /// <summary>
    /// The chat lines received so far, oldest first; the windows take copies by channel.
    /// </summary>
    public static class ChatData
    {
        public static List<ChatInfo> m_ListChats = new List<ChatInfo>();

        // The repeated horn speech: its text, how many sends a round has, and the server's intervals in seconds.
        public static string m_strAutoSpeechText = string.Empty;
        public static int m_nAutoSpeechCount = 0;
        private static int s_nSpeechDone = 0;
        private static float s_fSendSpace = 0f;
        private static float s_fDoneSpace = 0f;
        private static float s_fElapsed = 0f;

        public static AutoSpeechState CurrentState { get; private set; }

        /// <summary>
        /// False while a send waits for the server's answer.
        /// </summary>
        public static bool SendNextSpeech { get; private set; }

        public static void AddChatHint(ChatChannel channel, string content, byte showType = 0)
        {
            ChatInfo info = new ChatInfo();
            info.Channel = (byte)channel;
            info.ShowTxt = content;
            m_ListChats.Add(info);
        }

        public static void AddChatHint(byte channel, string content)
        {
            AddChatHint((ChatChannel)channel, content);
        }

        public static void AddChat(GameMsg_S2C_Chat msg)
        {
            ChatInfo info = new ChatInfo();
            info.Channel = msg.m_nChannel;
            info.ShowTxt = msg.m_strText;
            info.SendRoleId = msg.m_nSenderRoleID;
            info.SendRoleName = msg.m_strSenderName;
            info.RecRoleId = msg.m_nRecivRoleID;
            info.RecRoleName = msg.m_strRecivRoleName;
            info.ClickSex = msg.m_nClickSex;
            info.m_nIsVoice = msg.m_bIsVoice;
            info.m_bIsVIP = msg.m_bIsVIP;
            info.m_nVIPLevel = msg.m_nVIPLevel;
            info.m_ClothEffectTransformID = msg.m_ClothEffectTransformID;
            m_ListChats.Add(info);
        }

        /// <summary>
        /// Drops the system channel's lines, which the server sends again after a login.
        /// </summary>
        public static void ClearAdminCache()
        {
            m_ListChats.RemoveAll(info => info.Channel == (byte)ChatChannel.System);
        }

        public static void ClearChatCache()
        {
            m_ListChats.Clear();
            StopAutoSpeech();
        }

        public static void SetAutoSpeechInfo(uint nSendSpace, uint nDoneSpace)
        {
            s_fSendSpace = nSendSpace;
            s_fDoneSpace = nDoneSpace;
        }

        /// <summary>
        /// Counts the time while speeching; when the send interval is reached, the speech is sent if a horn is held.
        /// </summary>
        public static void SendAutoSpeech(float fDeltaTime, bool bHasHorn)
        {
            s_fElapsed += fDeltaTime;
            if (s_fElapsed < s_fSendSpace)
            {
                return;
            }
            if (!bHasHorn)
            {
                SendAutoInfo(false);
                return;
            }
            s_fElapsed = 0f;
            SendNextSpeech = false;
            GameMsg_C2S_AutoChat msg = new GameMsg_C2S_AutoChat();
            msg.m_strText = m_strAutoSpeechText;
            NetworkMgr.SendMsg(msg);
        }

        /// <summary>
        /// A send the server took; after the round's last one the speech rests.
        /// </summary>
        public static void CompleteOneSpeech()
        {
            SendNextSpeech = true;
            ++s_nSpeechDone;
            if (s_nSpeechDone >= m_nAutoSpeechCount)
            {
                s_nSpeechDone = 0;
                s_fElapsed = 0f;
                CurrentState = AutoSpeechState.Pause;
            }
        }

        /// <summary>
        /// A send that failed: with a horn left it is tried again, without one the speech stops and says why.
        /// </summary>
        public static void SendAutoInfo(bool bHasHorn)
        {
            if (bHasHorn)
            {
                SendNextSpeech = true;
                return;
            }
            StopAutoSpeech();
            AddChatHint(ChatChannel.System, SystemTips.GetTipsContent("Chat_AutoSpeechNoHorn"));
        }

        public static void AccumlateAutoSpeech(float fDeltaTime)
        {
            s_fElapsed += fDeltaTime;
            if (s_fElapsed >= s_fDoneSpace)
            {
                s_fElapsed = 0f;
                CurrentState = AutoSpeechState.Speeching;
            }
        }

        private static void StopAutoSpeech()
        {
            CurrentState = AutoSpeechState.None;
            SendNextSpeech = false;
            s_nSpeechDone = 0;
            s_fElapsed = 0f;
        }

        public static List<ChatInfo> GetChatsBigWindow(ChatChannel channel)
        {
            return GetChats((byte)channel, (byte)channel);
        }

        public static List<ChatInfo> GetSmallWindChatsHorn()
        {
            return GetChats(ChatChannelType.SMALL_HORN, ChatChannelType.BIG_HORN);
        }

        public static List<ChatInfo> GetSmallWindChats()
        {
            return new List<ChatInfo>(m_ListChats);
        }

        public static List<ChatInfo> GetChatsDance()
        {
            return GetChats((byte)ChatChannel.DanceGroup, (byte)ChatChannel.DanceGroup);
        }

        private static List<ChatInfo> GetChats(byte channel, byte otherChannel)
        {
            List<ChatInfo> chats = new List<ChatInfo>();
            foreach (ChatInfo info in m_ListChats)
            {
                if (info.Channel == channel || info.Channel == otherChannel)
                {
                    chats.Add(info);
                }
            }
            return chats;
        }
    }
}
