using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.Chat
{
    /// <summary>
    /// The chat lines received so far, oldest first.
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
    }
}
