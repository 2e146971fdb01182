using System;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Chat;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class MiscUITests : IDisposable
    {
        public MiscUITests()
        {
            GlobalValue.s_UIFont = new GameObject("font").AddComponent<UIFont>();
            ChatData.m_ListChats.Clear();
        }

        public void Dispose()
        {
            UIMgr.DestoryAllUI();
            UnityEngine.Object.Destroy(GlobalValue.s_UIFont.gameObject);
            GlobalValue.s_UIFont = null;
            ChatData.m_ListChats.Clear();
        }

        static List<ChatUI_ContentItem> ShownRows(ChatUI_ScreenList screen)
        {
            return screen.GetComponentsInChildren<ChatUI_ContentItem>().Where(i => i.transform.parent == screen.transform).ToList();
        }

        static ChatInfo Chat(ChatChannel channel, string text)
        {
            ChatInfo info = new ChatInfo { Channel = (byte)channel, ShowTxt = text, SendRoleId = 9, SendRoleName = "Ann" };
            ChatData.m_ListChats.Add(info);
            return info;
        }

        [Fact]
        public void ChatWindowShowsTheLobbyChatsWithMotionIcons()
        {
            Chat(ChatChannel.Lobby, "Ann: hi #1#!");
            Chat(ChatChannel.BigHorn, "Bob: horn");
            UIMgr.ShowUISync(UIFlag.ui_chat, ChatChannel.Lobby);
            ChatUI_ScreenList screen = ChatUI_Ctrl.Singletion.GetComponentInChildren<ChatUI_ScreenList>();

            List<ChatUI_ContentItem> rows = ShownRows(screen);
            Assert.Single(rows);
            Assert.Equal("Ann: hi  !", rows[0].ContentLabel.text);
            UISprite motion = rows[0].m_ItemSprites.Single();
            Assert.Equal("smile", motion.spriteName);
            Assert.Equal(8 * 24 + 12, motion.transform.localPosition.x);
            Assert.Equal(new Vector3(650, 24 + 1.5f, 0), rows[0].GetComponent<BoxCollider>().size);
        }
    }
}
