using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.Chat
{
    /// <summary>
    /// The chat lines received so far, oldest first; the windows take copies by channel.
    /// </summary>
    public static class ChatData
    {
        public static List<ChatInfo> m_ListChats = new List<ChatInfo>();

        public static void AddChatHint(ChatChannel channel, string content, byte showType)
        {
            ChatInfo info = new ChatInfo();
            info.Channel = (byte)channel;
            info.ShowTxt = content;
            info.m_nShowType = showType;
            m_ListChats.Add(info);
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
