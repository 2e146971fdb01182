using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Chat;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Prefab;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Network.SystemSetting;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class MiscUITests : IDisposable
    {
        List<GameObject> m_Made = new List<GameObject>();

        public MiscUITests()
        {
            GlobalValue.s_UIFont = Make("font").AddComponent<UIFont>();
            ChatData.m_ListChats.Clear();
            TipsBoxMgr.s_Boxes.Clear();
            MsgWaitMgr.StopWaiting();
        }

        public void Dispose()
        {
            UIMgr.DestoryAllUI();
            m_Made.ForEach(UnityEngine.Object.Destroy);
            GlobalValue.s_UIFont = null;
            ChatData.m_ListChats.Clear();
            RecruitData.m_AcculumateRewardDic.Clear();
            SystemManager.SysMgr.m_InvitationIsOpen = false;
            AllActivityData.m_CDKeyInfo = null;
            MsgWaitMgr.StopWaiting();
        }

        GameObject Make(string name)
        {
            GameObject go = new GameObject(name);
            m_Made.Add(go);
            return go;
        }

        T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go.AddComponent<T>();
        }

        static ChatInfo Chat(ChatChannel channel, string text)
        {
            ChatInfo info = new ChatInfo { Channel = (byte)channel, ShowTxt = text, SendRoleId = 9, SendRoleName = "Ann" };
            ChatData.m_ListChats.Add(info);
            return info;
        }

        static List<ChatUI_ContentItem> ShownRows(ChatUI_ScreenList screen)
        {
            return screen.GetComponentsInChildren<ChatUI_ContentItem>().Where(i => i.transform.parent == screen.transform).ToList();
        }

        static NetMsgObserver ObserverOf(NetMonoBehaviour script)
        {
            return (NetMsgObserver)typeof(NetMonoBehaviour).GetProperty("NetObserver", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
        }

        #region chat
        [Fact]
        public void ChatWindowShowsTheLobbyChatsWithMotionIcons()
        {
            Chat(ChatChannel.Lobby, "Ann: hi #1#!");
            Chat(ChatChannel.BigHorn, "Bob: horn");
            UIMgr.ShowUISync(UIFlag.ui_chat, ChatChannel.Lobby);
            ChatUI_ScreenList screen = ChatUI_Ctrl.Singletion.GetComponentInChildren<ChatUI_ScreenList>();

            ChatUI_ContentItem row = ShownRows(screen).Single();
            Assert.Equal("Ann: hi  !", row.ContentLabel.text);
            UISprite motion = row.m_ItemSprites.Single();
            Assert.Equal("smile", motion.spriteName);
            Assert.Equal(8 * 24 + 12, motion.transform.localPosition.x);
            Assert.Equal(new Vector3(650, 24 + 1.5f, 0), row.GetComponent<BoxCollider>().size);
        }

        [Fact]
        public void ChatRowsWrapStackNewestFirstAndOfferFriendOptionsForOthers()
        {
            Chat(ChatChannel.Lobby, new string('a', 30));
            ChatInfo mine = Chat(ChatChannel.Lobby, "me #99# &12348&");
            UIMgr.ShowUISync(UIFlag.ui_chat, ChatChannel.Lobby);
            ChatUI_ScreenList screen = ChatUI_Ctrl.Singletion.GetComponentInChildren<ChatUI_ScreenList>();

            List<ChatUI_ContentItem> rows = ShownRows(screen).OrderBy(r => r.transform.localPosition.y).ToList();
            Assert.Equal(mine, rows[0].CurChatInfo);
            Assert.Equal("me #99# &12348&", rows[0].ContentLabel.text);
            Assert.False(rows[0].VIPSprite.gameObject.activeSelf);
            Assert.Equal(12, rows[0].transform.localPosition.y);
            Assert.Equal(new string('a', 27) + "\naaa", rows[1].ContentLabel.text);
            Assert.Equal(2 * 12 + 12 + 3 + 12, rows[1].transform.localPosition.y);

            rows[1].SendMessage("OnChatShowItemClickEvent");
            FriendUI_OptionList options = screen.transform.parent.GetComponentInChildren<FriendUI_OptionList>();
            Assert.Equal(9u, options.m_CurSelFriend.m_nRoleID);
            Assert.Equal("Ann", options.m_CurSelFriend.m_strRoleName);
            Assert.Equal(new[] { true, true, true, true, false, false }, options.GetComponentsInChildren<Transform>(true).Where(t => t.parent == options.transform).Select(t => t.gameObject.activeSelf));
        }

        [Fact]
        public void HornChatsGoToTheHornListAndVoiceMessagesShowTheirLength()
        {
            Chat(ChatChannel.SmallHorn, "Ann: sale");
            ChatInfo voice = Chat(ChatChannel.BigHorn, "Ann: @12345@http://v/1&voiceSecond=7");
            voice.m_nIsVoice = true;
            Chat(ChatChannel.Lobby, "lobby");
            UIMgr.ShowUISync(UIFlag.ui_chat, ChatChannel.Lobby);
            ChatUI_ScreenList screen = ChatUI_Ctrl.Singletion.GetComponentInChildren<ChatUI_ScreenList>();

            screen.RefreshHornWindowList();
            List<ChatUI_ContentItem> rows = ShownRows(screen);
            Assert.Equal(2, rows.Count);
            ChatUI_ContentItem voiceRow = rows.Single(r => r.CurChatInfo == voice);
            Assert.Equal("Ann: " + new string(' ', 3) + " 7''", voiceRow.ContentLabel.text);
            Assert.True(voiceRow.VoiceGroup.activeSelf);
            Assert.Equal("http://v/1", voiceRow.VoiceUrl);
            Assert.Equal((45 + 14) * 0.75f, voiceRow.VoiceBg.transform.localScale.x);
            Assert.Equal("xiaolaba", rows.Single(r => r != voiceRow).HornSprite.spriteName);

            ChatUI_Ctrl.Singletion.PlayVoice(voiceRow);
            Assert.True(voiceRow.VocieAnimation.activeSelf);
            screen.StopAllVoice();
            Assert.False(voiceRow.VocieAnimation.activeSelf);
        }
        #endregion

        #region search
        class SearchHandler : IUISearchHandler
        {
            public List<string> m_Names = new List<string>();
            public byte m_Type;
            public List<byte> m_Attrs;

            public void OnSearchName(string itemName)
            {
                m_Names.Add(itemName);
            }

            public void OnSearchAttribute(byte typs, List<byte> attrList)
            {
                m_Type = typs;
                m_Attrs = new List<byte>(attrList);
            }
        }

        SearchUI MakeSearch(UIFlag flag, out List<ItemSearch_AttrChooseItem> items)
        {
            SearchUI search = Make("search").AddComponent<SearchUI>();
            Fields.Set(search, "m_UIFlagSearch", flag);
            Fields.Set(search, "m_InputText", Child<UIInput>(search.gameObject, "input"));
            Fields.Set(search, "m_LabelType", Child<UILabel>(search.gameObject, "type"));
            Fields.Set(search, "m_FsmSubMenu", Child<PlayMakerFSM>(search.gameObject, "menu"));
            List<ItemSearch_AttrChooseCtrl> ctrls = new List<ItemSearch_AttrChooseCtrl>();
            items = new List<ItemSearch_AttrChooseItem>();
            foreach (byte group in new byte[] { 1, 2, 3 })
            {
                ItemSearch_AttrChooseCtrl ctrl = Child<ItemSearch_AttrChooseCtrl>(search.gameObject, "group" + group);
                Fields.Set(ctrl, "m_SearchCtrl", search);
                Fields.Set(ctrl, "m_nAttrGroup", group);
                List<ItemSearch_AttrChooseItem> groupItems = new List<ItemSearch_AttrChooseItem>();
                for (int i = 0; i < 2; i++)
                {
                    ItemSearch_AttrChooseItem item = Child<ItemSearch_AttrChooseItem>(ctrl.gameObject, "attr" + i);
                    Fields.Set(item, "m_ChooseCtrl", ctrl);
                    Fields.Set(item, "m_Checkbox", Child<UICheckbox>(item.gameObject, "box"));
                    Fields.Set(item, "m_SpriteAttr", Child<UISprite>(item.gameObject, "sprite"));
                    groupItems.Add(item);
                }
                Fields.Set(ctrl, "m_ListAttrItem", groupItems);
                ctrls.Add(ctrl);
                items.AddRange(groupItems);
            }
            Fields.Set(search, "m_ListAttrChooseCtrl", ctrls);
            return search;
        }

        [Fact]
        public void SearchSendsTheTypeAndTheLastTwoChosenAttributes()
        {
            List<ItemSearch_AttrChooseItem> items;
            SearchUI search = MakeSearch(UIFlag.ui_mall, out items);
            SearchHandler handler = new SearchHandler();
            search.SetHandler(handler);

            search.SendMessage("OnChooseSearchCoat");
            foreach (int i in new[] { 0, 2, 4, 1 })
            {
                items[i].SendMessage("OnChooseAttribute");
            }
            search.SendMessage("OnClickSearchAttribute");
            Assert.Equal(5, handler.m_Type);
            Assert.Equal(new List<byte> { 4, 2 }, handler.m_Attrs);
            Assert.False(search.gameObject.activeSelf);

            items[0].SendMessage("OnChooseAttribute");
            search.SendMessage("OnClickSearchAttribute");
            Assert.Equal(new List<byte> { 4, 1 }, handler.m_Attrs);
            items[0].SendMessage("OnChooseAttribute");
            search.SendMessage("OnClickSearchAttribute");
            Assert.Equal(new List<byte> { 4 }, handler.m_Attrs);
        }

        [Fact]
        public void SearchByNameNeedsTextAndHandbookSplitsWings()
        {
            List<ItemSearch_AttrChooseItem> items;
            SearchUI search = MakeSearch(UIFlag.ui_handbook, out items);
            SearchHandler handler = new SearchHandler();
            search.SetHandler(handler);

            search.SendMessage("OnClickSearchName");
            Assert.Empty(handler.m_Names);
            search.GetComponentInChildren<UIInput>().text = "rose";
            search.SendMessage("OnClickSearchName");
            Assert.Equal(new[] { "rose" }, handler.m_Names);

            search.SendMessage("OnChooseSearchWingOnly");
            items[0].SendMessage("OnChooseAttribute");
            search.SendMessage("OnClickSearchAttribute");
            Assert.Equal(6, handler.m_Type);
            search.SendMessage("OnChooseSearchHandy");
            search.SendMessage("OnClickSearchAttribute");
            Assert.Equal(5, handler.m_Type);
        }
        #endregion
    }
}
