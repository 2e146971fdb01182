/*
 * Exercises assorted windows and components: chat, item search, welfare, the exchange seal, the
 * gift code panel, the world hub buttons, the function guide dock and the room spin pad. Some
 * windows open through UIMgr; others are built by hand, with their private fields wired by
 * reflection through Fields.Set and Child. Each test drives them by sending UI messages, reading
 * requests back from a Loopback server where traffic matters. Objects made with Make are recorded
 * in m_Made and destroyed in Dispose, which also restores the saved font and resets the static
 * chat, recruit, invitation and gift code state.
 */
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
        /// <summary>
        /// Every object from Make is kept here so Dispose can destroy it after the test.
        /// </summary>
        List<GameObject> m_Made = new List<GameObject>();
        /// <summary>
        /// Saved when the test object is built, because the gift code test assigns it to a label
        /// and Dispose puts this value back.
        /// </summary>
        UIFont m_Font = GlobalValue.s_UIFont;

        public MiscUITests()
        {
            ChatData.m_ListChats.Clear();
            TipsBoxMgr.s_Boxes.Clear();
            MsgWaitMgr.StopWaiting();
        }

        public void Dispose()
        {
            UIMgr.DestoryAllUI();
            m_Made.ForEach(UnityEngine.Object.Destroy);
            GlobalValue.s_UIFont = m_Font;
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

        /// <summary>
        /// Unlike Make, the child is not recorded; it goes when its parent is destroyed.
        /// </summary>
        T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Adds a chat from Ann (role 9) to the global chat list, which the chat window reads when
        /// it is shown.
        /// </summary>
        static ChatInfo Chat(ChatChannel channel, string text)
        {
            ChatInfo info = new ChatInfo { Channel = (byte)channel, ShowTxt = text, SendRoleId = 9, SendRoleName = "Ann" };
            ChatData.m_ListChats.Add(info);
            return info;
        }

        /// <summary>
        /// Only direct children of the screen count as shown rows.
        /// </summary>
        static List<ChatUI_ContentItem> ShownRows(ChatUI_ScreenList screen)
        {
            return screen.GetComponentsInChildren<ChatUI_ContentItem>().Where(i => i.transform.parent == screen.transform).ToList();
        }

        #region chat
        [Fact]
        public void ChatWindowShowsTheLobbyChatsWithMotionIcons()
        {
            // The BigHorn chat stays out of the lobby screen, so exactly one row is shown.
            Chat(ChatChannel.Lobby, "Ann: hi #1#!");
            Chat(ChatChannel.BigHorn, "Bob: horn");
            UIMgr.ShowUISync(UIFlag.ui_chat, ChatChannel.Lobby);
            ChatUI_ScreenList screen = ChatUI_Ctrl.Singletion.GetComponentsInChildren<ChatUI_ScreenList>()[0];

            ChatUI_ContentItem row = ShownRows(screen).Single();
            // The #1# token becomes blank space in the text and a smile sprite. Its x of 8 * 24 +
            // 12 matches the eight characters of "Ann: hi " in front of it.
            Assert.Equal("Ann: hi  !", row.ContentLabel.text);
            UISprite motion = row.m_ItemSprites.Single();
            Assert.Equal("smile", motion.spriteName);
            Assert.Equal(8 * 24 + 12, motion.transform.localPosition.x);
            Assert.Equal(new Vector3(650, 24 + 1.5f, 0), row.GetComponent<BoxCollider>().size);

            // With 26 lobby chats, reopening the window shows only 20 rows.
            for (int i = 0; i < 25; i++)
            {
                Chat(ChatChannel.Lobby, "line " + i);
            }
            UIMgr.HideUI(UIFlag.ui_chat);
            UIMgr.ShowUISync(UIFlag.ui_chat, ChatChannel.Lobby);
            screen = ChatUI_Ctrl.Singletion.GetComponentsInChildren<ChatUI_ScreenList>()[0];
            Assert.Equal(20, ShownRows(screen).Count);
        }

        [Fact]
        public void ChatRowsWrapStackNewestFirstAndOfferFriendOptionsForOthers()
        {
            // 30 characters wrap as 27 plus a line of 3, so this older row is two lines tall.
            Chat(ChatChannel.Lobby, new string('a', 30));
            // An unknown motion number and an & token are left in the text as written.
            ChatInfo mine = Chat(ChatChannel.Lobby, "me #99# &12348&");
            UIMgr.ShowUISync(UIFlag.ui_chat, ChatChannel.Lobby);
            ChatUI_ScreenList screen = ChatUI_Ctrl.Singletion.GetComponentsInChildren<ChatUI_ScreenList>()[0];

            List<ChatUI_ContentItem> rows = ShownRows(screen).OrderBy(r => r.transform.localPosition.y).ToList();
            // Sorted by y, the newest row comes first at 12. The two-line older row sits at 2 * 12
            // + 12 + 3 + 12 = 51.
            Assert.Equal(mine, rows[0].CurChatInfo);
            Assert.Equal("me #99# &12348&", rows[0].ContentLabel.text);
            Assert.False(rows[0].VIPSprite.gameObject.activeSelf);
            Assert.Equal(12, rows[0].transform.localPosition.y);
            Assert.Equal(new string('a', 27) + "\naaa", rows[1].ContentLabel.text);
            Assert.Equal(2 * 12 + 12 + 3 + 12, rows[1].transform.localPosition.y);

            // Clicking another player's row opens the friend options for that player. The first
            // four options are active and the last two are not.
            rows[1].SendMessage("OnChatShowItemClickEvent");
            FriendUI_OptionList options = screen.transform.parent.GetComponentsInChildren<FriendUI_OptionList>()[0];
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
            ChatInfo swan = Chat(ChatChannel.BigHorn, "Ann&12347&: $12346$");
            swan.m_bIsVIP = true;
            swan.m_ClothEffectTransformID = 1;
            Chat(ChatChannel.Lobby, "lobby");
            UIMgr.ShowUISync(UIFlag.ui_chat, ChatChannel.Lobby);
            ChatUI_ScreenList screen = ChatUI_Ctrl.Singletion.GetComponentsInChildren<ChatUI_ScreenList>()[0];

            // The horn list holds both horn channels and leaves out the lobby chat, so three rows
            // are shown.
            screen.RefreshHornWindowList();
            List<ChatUI_ContentItem> rows = ShownRows(screen);
            Assert.Equal(3, rows.Count);
            ChatUI_ContentItem voiceRow = rows.Single(r => r.CurChatInfo == voice);
            ChatUI_ContentItem swanRow = rows.Single(r => r.CurChatInfo == swan);
            Assert.Equal("vip_2", swanRow.VIPSprite.spriteName);
            Assert.True(swanRow.VIPSprite.gameObject.activeSelf && swanRow.TransfromTitle.activeSelf);
            Assert.Equal("horn_frame_pink", swanRow.HornContentSprite.spriteName);
            // The voice marker and its URL become three spaces plus the length taken from
            // voiceSecond, shown as 7''.
            Assert.Equal("Ann: " + new string(' ', 3) + " 7''", voiceRow.ContentLabel.text);
            Assert.True(voiceRow.VoiceGroup.activeSelf);
            Assert.Equal("http://v/1", voiceRow.VoiceUrl);
            // The voice bubble width is expected at (45 + 14) * 0.75.
            Assert.Equal((45 + 14) * 0.75f, voiceRow.VoiceBg.transform.localScale.x);
            // Small horn rows get the xiaolaba sprite.
            Assert.Equal("xiaolaba", rows.Single(r => r.CurChatInfo.Channel == (byte)ChatChannel.SmallHorn).HornSprite.spriteName);

            // Playing a voice shows its animation, and StopAllVoice on the screen hides it again.
            ChatUI_Ctrl.Singletion.PlayVoice(voiceRow);
            Assert.True(voiceRow.VocieAnimation.activeSelf);
            screen.StopAllVoice();
            Assert.False(voiceRow.VocieAnimation.activeSelf);
        }
        #endregion

        #region search
        /// <summary>
        /// Records what SearchUI hands back, copying the attribute list so later changes to the
        /// UI's list cannot alter it.
        /// </summary>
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

        /// <summary>
        /// Builds a SearchUI by hand: input, type label and submenu, plus three attribute groups of
        /// two items each. The flat items list runs group by group, so indices 0-1, 2-3 and 4-5 are
        /// groups 1, 2 and 3.
        /// </summary>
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

            // Coat as the search type is sent back as 5.
            search.SendMessage("OnChooseSearchCoat");
            // Chooses items from all three groups, the first group twice; only two values are sent
            // back.
            foreach (int i in new[] { 0, 2, 4, 1 })
            {
                items[i].SendMessage("OnChooseAttribute");
            }
            search.SendMessage("OnClickSearchAttribute");
            Assert.Equal(5, handler.m_Type);
            Assert.Equal(new List<byte> { 4, 2 }, handler.m_Attrs);
            // Searching by attribute hides the search window.
            Assert.False(search.gameObject.activeSelf);

            // Toggling the first item off and then on again changes the sent list each time: first
            // { 4, 1 }, then { 4 }.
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

            // An empty name is not passed on; once the input holds text, it is.
            search.SendMessage("OnClickSearchName");
            Assert.Empty(handler.m_Names);
            search.GetComponentsInChildren<UIInput>()[0].text = "rose";
            search.SendMessage("OnClickSearchName");
            Assert.Equal(new[] { "rose" }, handler.m_Names);

            // In the handbook, wings only is sent as type 6, and choosing the handy type goes back
            // to 5.
            search.SendMessage("OnChooseSearchWingOnly");
            items[0].SendMessage("OnChooseAttribute");
            search.SendMessage("OnClickSearchAttribute");
            Assert.Equal(6, handler.m_Type);
            search.SendMessage("OnChooseSearchHandy");
            search.SendMessage("OnClickSearchAttribute");
            Assert.Equal(5, handler.m_Type);
        }
        #endregion

        #region welfare, gift code, exchange seal
        [Fact]
        public void WelfareWindowListsOpenEntriesAndRebuildsOnRewardNews()
        {
            // Opening invitations is what lets the invitation entry be listed; the single pending
            // reward is already received (flag 1).
            SystemManager.SysMgr.m_InvitationIsOpen = true;
            RecruitData.m_AcculumateRewardDic[1] = new BindInvCodeRewardInfo { m_nReceivedFlag = 1 };
            UIMgr.ShowUISync(UIFlag.ui_welfare);
            Welfare_Control wnd = Wire.Window<Welfare_Control>(UIFlag.ui_welfare);
            // Two 0.1 s steps let the window build its list.
            EngineLoop.Step(0.1f);
            EngineLoop.Step(0.1f);

            WelfareItem item = wnd.GetComponentsInChildren<WelfareItem>().Single(i => i.transform.parent.name == "Grid");
            Assert.False(item.transform.Find("State").gameObject.activeSelf);
            Assert.False(item.transform.Find("Loading").gameObject.activeSelf);

            // An unreceived reward (flag 0) plus the reward news turns on the entry's State
            // marker. The list is rebuilt, and there is still one entry.
            RecruitData.m_AcculumateRewardDic[2] = new BindInvCodeRewardInfo { m_nReceivedFlag = 0 };
            Wire.ObserverOf(wnd).ProcessMsg(new GameMsgBase(GameMsgType.MSG_S2C_GetInvitationInviterRewardSuc));
            Assert.True(item.transform.Find("State").gameObject.activeSelf);
            Assert.Single(wnd.GetComponentsInChildren<WelfareItem>(), i => i.transform.parent.name == "Grid");

            using (Loopback server = new Loopback())
            {
                // The entry's button asks the server for the inviter info.
                item.SendMessage("OnClickWelfareBtn");
                server.Read(GameMsgType.MSG_C2S_GetInvitationInviterInfo);

                // With invitations closed, the message sent next leaves the entry hidden.
                SystemManager.SysMgr.m_InvitationIsOpen = false;
                server.Send(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc);
            }
            Assert.False(item.gameObject.activeSelf);
        }

        [Fact]
        public void ExchangeSealShowsPendingRewardsOnceThenClearsThem()
        {
            ExchangeSealInfo seal = AllActivityData.m_ExchangeSealInfo;
            seal.mTitle = "Seal";
            seal.mContent = "Thanks";
            seal.mListRewardElem.Add(new RewardItemElem { m_nItemID = 424242, m_nCount = 3 });
            UIMgr.ShowUISync(UIFlag.ui_exchangeseal);
            ExchangeSeal_Ctrl wnd = Wire.Window<ExchangeSeal_Ctrl>(UIFlag.ui_exchangeseal);

            Assert.Equal("Seal", wnd.transform.Find("Title").GetComponent<UILabel>().text);
            // Each pending reward shows as its item id and count, and showing empties the pending
            // list.
            Assert.Equal("424242 x3", wnd.transform.Find("Rewards/Items").GetComponent<UILabel>().text);
            Assert.Empty(seal.mListRewardElem);

            // The title is blanked by hand; with nothing pending, showing again leaves it blank.
            wnd.transform.Find("Title").GetComponent<UILabel>().text = string.Empty;
            UIMgr.ShowUISync(UIFlag.ui_exchangeseal);
            Assert.Equal(string.Empty, wnd.transform.Find("Title").GetComponent<UILabel>().text);
        }

        [Fact]
        public void GiftCodePanelPlacesTheInputBelowTheTextAndSendsOnlyACode()
        {
            // 25 characters, a blank line and "short". The expected panel position below implies
            // five lines.
            AllActivityData.m_CDKeyInfo = new CDKeyInfo { m_Title = "Gift", m_Content = new string('x', 25) + "\n\nshort" };
            GiftExchange gift = Make("gift").AddComponent<GiftExchange>();
            UILabel content = Child<UILabel>(gift.gameObject, "content");
            content.font = GlobalValue.s_UIFont;
            content.lineWidth = 100;
            content.transform.localScale = new Vector3(10, 20, 1);
            content.transform.localPosition = new Vector3(0, -30, 0);
            UIInput input = Child<UIInput>(gift.gameObject, "code");
            GameObject inputPanel = Child<Transform>(gift.gameObject, "inputPanel").gameObject;
            Fields.Set(gift, "m_ActiveTitle", Child<UILabel>(gift.gameObject, "title"));
            Fields.Set(gift, "m_ActiveContent", content);
            Fields.Set(gift, "m_AwardCodeInput", input);
            Fields.Set(gift, "m_SimpleGrid", Child<UISimpleGrid>(gift.gameObject, "grid"));
            Fields.Set(gift, "m_ActivityTitle", Child<Transform>(gift.gameObject, "titlePanel").gameObject);
            Fields.Set(gift, "m_ActivityInput", inputPanel);

            gift.InitActivityInfo();
            // The input panel sits below the text: the content's y of -30, minus five lines at its
            // y scale of 20, minus 50.
            Assert.Equal(new Vector3(0, -30 - 5 * 20 - 50, 0), inputPanel.transform.localPosition);

            // Confirming with an empty code only raises a tip.
            gift.SendMessage("OnClickConfirmBtn", gift.gameObject);
            Assert.Equal("Please enter a gift code.", TipsBoxMgr.s_Boxes.Single().m_strContent);

            using (Loopback server = new Loopback())
            {
                input.text = "AB12";
                gift.SendMessage("OnClickConfirmBtn", gift.gameObject);
                // A filled code is sent as the gift code request.
                Assert.Equal("AB12", server.Read(GameMsgType.MSG_C2S_ItemAward).GetPerfixString());
            }
        }
        #endregion

        #region world hub
        [Fact]
        public void WorldHubButtonsOpenWelfareAndAskForCompensation()
        {
            // The world window needs the UI coroutine runner, and opening it sends an enter zone
            // request that is read first.
            UICoroutine.InitUICoroutine();
            using (Loopback server = new Loopback())
            {
                UIMgr.ShowUISync(UIFlag.ui_world);
                server.Read(GameMsgType.MSG_C2S_EnterZone);
                Transform wnd = Wire.Window<WorldUI_Control>(UIFlag.ui_world).transform;

                wnd.Find("Welfare").gameObject.SendMessage("OnClick");
                Assert.True(UIMgr.IsUIShowing(UIFlag.ui_welfare));

                // The compensation button sends its request straight away.
                wnd.Find("Recompenstate").gameObject.SendMessage("OnClick");
                server.Read(GameMsgType.MSG_C2S_GetRecompenstate);
            }
        }
        #endregion

        #region guide, room spin
        [Fact]
        public void FunctionGuideDockShowsTheGuideItsWay()
        {
            FunctionGuideDock dock = Make("dock").AddComponent<FunctionGuideDock>();
            dock.m_GuideDockType = FunctionGuideShowType.DialogWithFinger;
            dock.m_Camera = Make("cam").AddComponent<Camera>();
            // Corners at (-0.5, 0.5) and (0.1, -0.1) at depth 1, with a 90 degree camera.
            dock.m_Camera.fieldOfView = 90;
            dock.m_TransTL = Make("tl").transform;
            dock.m_TransTL.position = new Vector3(-0.5f, 0.5f, 1);
            dock.m_TransBR = Make("br").transform;
            dock.m_TransBR.position = new Vector3(0.1f, -0.1f, 1);

            dock.ShowGuide("Tap here", true, null, "more");
            FunctionGuideCtrl guide = DynamicPrefabMgr.Instance.FunctionGuide;
            m_Made.Add(guide.gameObject);
            // The finger lands on the corners' midpoint, (-0.2, 0.2), times 360; the arrow is not
            // shown for this dock type.
            Assert.Equal(new Vector3(-0.2f * 360, 0.2f * 360, 0), guide.transform.Find("Finger").localPosition);
            Assert.False(guide.transform.Find("Arrow").gameObject.activeSelf);
            Assert.Equal("Tap here", guide.transform.Find("Dialog/Tips").GetComponent<UILabel>().text);

            // Dialog-only with its own offset: the finger is hidden, the dialog moves to the
            // offset, the extra text is added on a new line, and Stop is hidden when false is
            // passed.
            dock.m_GuideDockType = FunctionGuideShowType.Dialog;
            dock.m_UseOwnOffset = true;
            dock.m_Offset = new Vector3(5, 6, 0);
            dock.ShowGuide("Tap here", false, null, "more");
            Assert.Equal("Tap here\nmore", guide.transform.Find("Dialog/Tips").GetComponent<UILabel>().text);
            Assert.False(guide.transform.Find("Dialog/Stop").gameObject.activeSelf);
            Assert.False(guide.transform.Find("Finger").gameObject.activeSelf);
            Assert.Equal(new Vector3(5, 6, 0), guide.transform.Find("Dialog").localPosition);
        }

        [Fact]
        public void RoomSpinFollowsTheDragThenCoastsToAStop()
        {
            Transform target = Make("player").transform;
            GameObject pad = Make("pad");
            // The pad is inactive while the component is added, and only reactivated after
            // m_TargetTran is injected.
            pad.SetActive(false);
            Room_Modify_Test spin = pad.AddComponent<Room_Modify_Test>();
            Fields.Set(spin, "m_TargetTran", target);
            pad.SetActive(true);

            spin.SendMessage("OnPress", true);
            spin.SendMessage("OnDrag", new Vector2(-16, 0));
            spin.SendMessage("OnDrag", new Vector2(-16, 0));
            // Each unit of leftward drag turns the target 0.625 * 0.25 = 0.15625 degrees, so two
            // drags of -16 give 5.
            Assert.Equal(5f, target.eulerAngles.y, 3);
            spin.SendMessage("OnPress", false);
            // After release the target coasts. 400 steps of 0.02 s give it time to stop, and one
            // more step leaves it unchanged.
            for (int i = 0; i < 400; i++)
            {
                EngineLoop.Step(0.02f);
            }
            float coasted = target.eulerAngles.y;
            EngineLoop.Step(0.02f);
            Assert.Equal(coasted, target.eulerAngles.y, 3);
            // The coast adds 10 * 0.25 * 40 + 0.25 * 10 = 102.5 to the 5, stopping near 107.5.
            Assert.Equal(5f + 10 * 0.25f * 40 + 0.25f * 10, coasted, 2);

            spin.SendMessage("OnPress", true);
            // A one-unit rightward drag turns it back by 0.15625.
            spin.SendMessage("OnDrag", new Vector2(1, 0));
            spin.SendMessage("OnPress", false);
            EngineLoop.Step(0.02f);
            Assert.Equal(coasted - 0.25f * 0.625f, target.eulerAngles.y, 3);
        }
        #endregion
    }
}
