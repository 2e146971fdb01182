/*
 * Tests the cloth effect screens: levelling up a cloth's effect from the item bag, the
 * effect-level sign, the attribute view reset, the level-up material list and the level picker in
 * the detail preview. Each test builds a main player whose item list holds the needed clothes and
 * materials, and publishes it through the global CommonLogicData.MainPlayer. It then opens a
 * window or wires bare components through private fields and drives them with clicks and engine
 * steps. Network traffic goes through a loopback server or is decoded and handed straight to the
 * logic. Every test clears the global player, tip boxes and windows it touched, so later tests
 * start empty.
 */
using System.Collections.Generic;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Item;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Cloth attribute view, effect signs, the level-up stuff list and the effect success window.
    /// </summary>
    public class ClothUITests
    {
        /// <summary>
        /// Builds a cloth whose info has the given type and colour, cloth position 2 and atlas
        /// "hair_" plus the type. Materials are made with this helper too, using effect 0 and a
        /// stack count.
        /// </summary>
        static CEquipItem Cloth(uint type, byte color, uint effectId, ushort count = 1)
        {
            CItemInfo info = new CItemInfo { m_nType = type, m_nClass = ItemClass.Cloth, m_strAtlas = "hair_" + type, m_nClothPos = 2, m_ClothColor = color };
            return new CEquipItem { m_ItemInfo = info, m_EffectId = effectId, m_nCount = count };
        }

        /// <summary>
        /// Creates a player component holding the items and sets it as the global main player,
        /// which the windows read. Callers must set MainPlayer back to null and destroy the object
        /// when they finish.
        /// </summary>
        static PlayerBase MainPlayer(params CItemBase[] items)
        {
            PlayerBase player = new GameObject("Main").AddComponent<PlayerBase>();
            player.RoleAttr = new PlayerAttr { IsBoy = false };
            player.RoleItem = new PlayerItem();
            player.RoleItem.m_ListItem.AddRange(items);
            CommonLogicData.MainPlayer = player;
            return player;
        }

        static T Make<T>(string name) where T : Component
        {
            return new GameObject(name).AddComponent<T>();
        }

        /// <summary>
        /// Opens the cloth effect window on its level-up zone for one cloth type, as if from the
        /// item bag. It then runs twenty 0.1-second steps, two seconds of engine time, so the
        /// window can finish showing before its LevelUp child is looked up.
        /// </summary>
        static ClothEffect_LevelUpCtrl OpenLevelUp(uint itemType)
        {
            ClothEffectUIParam param = new ClothEffectUIParam { m_Zone = ClothEffectUIParam.Zone.LevelUp, m_itemType = itemType, m_FromUIFlag = UIFlag.ui_itembag };
            UIMgr.ShowUISync(UIFlag.ui_clotheffect, param, UIFlag.ui_itembag);
            for (int i = 0; i < 20; ++i)
            {
                EngineLoop.Step(0.1f);
            }
            return Wire.Window<UIClothEffect_Ctrl>(UIFlag.ui_clotheffect).transform.Find("LevelUp").GetComponent<ClothEffect_LevelUpCtrl>();
        }

        /// <summary>
        /// Sends OnClick to the child at the path, the same message a UI click delivers.
        /// </summary>
        static void Tap(Component wnd, string path)
        {
            wnd.transform.Find(path).gameObject.SendMessage("OnClick");
        }

        [Fact]
        public void LevelUpFromTheBagShowsTheCostSendsTheClothAndOpensTheSuccessWindow()
        {
            // Column 1 and index 5 are the bag slot that the level-up request must carry.
            CEquipItem hair = Cloth(10001, 3, 101);
            hair.m_nColumn = 1;
            hair.m_nIndex = 5;
            // The player holds 6 of material 20001 and 1 of 20002, against a cost of 4 and 3. The
            // owned label therefore reads "4", capped at the need, and the short material reads
            // "1" behind a colour prefix.
            PlayerBase player = MainPlayer(hair, Cloth(20001, 0, 0, 6), Cloth(20002, 0, 0, 1));
            FakeUnityLogic.Register(true);
            TipsBoxMgr.s_Boxes.Clear();
            NetMsgObserver obs = new NetMsgObserver();
            // The effect logic must be registered on the observer before the server reply below is
            // processed, or ProcessMsg finds no handler.
            ClothEffectLogic.CreateLogic(obs).RegistNetMessage();
            using (Loopback server = new Loopback())
            {
                ClothEffect_LevelUpCtrl levelUp = OpenLevelUp(10001);

                // Opening the level-up zone hides the window's Main panel.
                Assert.False(levelUp.transform.parent.Find("Main").gameObject.activeSelf);
                Assert.Equal("4", levelUp.transform.Find("Panel/Stuff/Item0/Owned").GetComponent<UILabel>().text);
                Assert.Equal("[ff3300]1", levelUp.transform.Find("Panel/Stuff/Item1/Owned").GetComponent<UILabel>().text);
                Assert.Equal("500", levelUp.transform.Find("Panel/Money/Num").GetComponent<UILabel>().text);
                Assert.Equal("shangcheng_quan", levelUp.transform.Find("Panel/Money/Type").GetComponent<UISprite>().spriteName);
                Assert.Equal("Level 2 preview", levelUp.transform.Find("PreviewPanel/Info").GetComponent<UILabel>().text);
                Assert.Equal("hair_10001.clh", levelUp.transform.Find("PreviewPanel/Preview/Dock").GetChild(0).GetChild(0).name);

                // Clicking level-up only asks for confirmation. The request goes out after
                // TipsBoxMgr.Answer(true).
                Tap(levelUp, "Panel/LevelUp");
                Assert.Equal("Spend Sweet Seal x4, Cool Seal x3, 500 gold coins?", TipsBoxMgr.s_Boxes[0].m_strContent);
                TipsBoxMgr.Answer(true);
                NetReadBuffer request = server.Read(GameMsgType.MSG_C2S_LevelUpEffect);
                // The request body is the cloth's column as a byte, then its index as a ushort.
                Assert.Equal((byte)1, request.GetByte());
                Assert.Equal((ushort)5, request.GetUShort());
            }

            // The loopback scope has ended, so the result is decoded by hand and given to the
            // observer, which opens the success window.
            GameMsg_S2C_LevelUpEffectResult msg = new GameMsg_S2C_LevelUpEffectResult();
            Assert.True(msg.doDecode(Wire.Read(Wire.Body(10001u, 102u))));
            int closed = 0;
            Callback onClose = () => closed++;
            Messenger.AddListener("Close_ClothEffectSuc", onClose);

            Assert.True(obs.ProcessMsg(msg));
            // Three 0.1-second steps give the success window time to show.
            for (int i = 0; i < 3; ++i)
            {
                EngineLoop.Step(0.1f);
            }

            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_clotheffectsuc));
            UIClothEffectSucCtrl wnd = Wire.Window<UIClothEffectSucCtrl>(UIFlag.ui_clotheffectsuc);
            Assert.True(wnd.ReadyShow);
            // A level-up result shows the LevelUp part of the success window and hides its Replace
            // part.
            Assert.True(wnd.transform.Find("LevelUp").gameObject.activeSelf);
            Assert.False(wnd.transform.Find("Replace").gameObject.activeSelf);
            Transform dock = wnd.transform.Find("Preview/Dock");
            PartPlayer part = dock.GetChild(0).GetComponent<PartPlayer>();
            Assert.Equal("hair_10001.clh", part.transform.GetChild(0).name);

            // Closing raises Close_ClothEffectSuc exactly once and removes the preview player from
            // the dock. The listener is removed before the asserts, so it cannot leak into other
            // tests.
            wnd.transform.Find("Close").gameObject.SendMessage("OnClick");
            Messenger.RemoveListener("Close_ClothEffectSuc", onClose);
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_clotheffectsuc));
            Assert.Equal(1, closed);
            Assert.Equal(0, dock.childCount);
            UIMgr.DestoryAllUI();
            // The step after DestoryAllUI lets the pending destruction run before the player is
            // destroyed and the global player is cleared.
            EngineLoop.Step(0.02f);
            Object.Destroy(player.gameObject);
            CommonLogicData.MainPlayer = null;
        }

        [Fact]
        public void LevelUpPicksOnlyClothesBelowTheTopLevelAndDropsOneThatReachesIt()
        {
            PlayerBase player = MainPlayer(Cloth(10001, 3, 101), Cloth(10002, 3, 102));
            // Both clothes are moved to position 1. Only 10001, with effect 101, appears in the
            // pick grid, because 10002 already has effect 102.
            player.RoleItem.m_ListItem.ForEach(item => item.m_ItemInfo.m_nClothPos = 1);
            FakeUnityLogic.Register(true);
            ClothEffect_LevelUpCtrl levelUp = OpenLevelUp(0);
            Transform pick = levelUp.transform.parent.Find("Pick");
            // The level-up button stays disabled until a cloth is picked.
            Assert.False(levelUp.transform.Find("Panel/LevelUp").GetComponent<UIImageButton>().isEnabled);

            Tap(levelUp, "Panel/PickBtn");
            Transform grid = pick.Find("Grid");
            Assert.Equal(1, grid.childCount);
            Tap(grid, "10001");
            for (int i = 0; i < 5; ++i)
            {
                EngineLoop.Step(0.1f);
            }
            Assert.False(pick.gameObject.activeSelf);
            Assert.True(levelUp.transform.Find("Panel/LevelUp").GetComponent<UIImageButton>().isEnabled);

            ((CEquipItem)player.RoleItem.GetItemByType(10001)).m_EffectId = 102;
            Wire.Deliver(levelUp, Wire.Decode<GameMsg_S2C_LevelUpEffectResult>(10001u, 102u));
            EngineLoop.Step(0.1f);
            Assert.False(levelUp.transform.Find("Panel/LevelUp").GetComponent<UIImageButton>().isEnabled);
            Assert.True(levelUp.transform.Find("Panel/PickBtn/Guide").gameObject.activeSelf);
            Tap(levelUp, "Panel/PickBtn");
            // With no cloth left below the top level, the pick button gives a tip instead of a
            // list. The newest tip is the last one in s_Boxes.
            Assert.Equal("No cloth of yours can level up its effect.", TipsBoxMgr.s_Boxes[TipsBoxMgr.s_Boxes.Count - 1].m_strContent);

            TipsBoxMgr.s_Boxes.Clear();
            UIMgr.DestoryAllUI();
            EngineLoop.Step(0.02f);
            Object.Destroy(player.gameObject);
            CommonLogicData.MainPlayer = null;
        }

        [Fact]
        public void SignShowsLevelAndBackgroundByClothColourOldEffectAndSeal()
        {
            // The sign's four objects and level sprite are private, so they are wired by
            // reflection. Each Show call turns on exactly one background under the root, or hides
            // the root altogether.
            UIClothEffectSign sign = Make<UIClothEffectSign>("Sign");
            GameObject root = new GameObject("Root"), all = new GameObject("All"), cloth = new GameObject("Cloth"), seal = new GameObject("Seal");
            UISprite level = Make<UISprite>("Level");
            Fields.Set(sign, "m_EffectRoot", root);
            Fields.Set(sign, "m_bgAll", all);
            Fields.Set(sign, "m_bgCloth", cloth);
            Fields.Set(sign, "m_bgSeal", seal);
            Fields.Set(sign, "m_SpriteEffectLevel", level);

            // Colour 7 with effect 102 shows the "all" background and sprite fys_2.
            sign.Show(Cloth(10001, 7, 102));
            Assert.True(root.activeSelf && all.activeSelf && !cloth.activeSelf && !seal.activeSelf);
            Assert.Equal("fys_2", level.spriteName);

            // Effect 0 switches to the cloth background and hides the level sprite.
            sign.Show(Cloth(10001, 7, 0));
            Assert.True(root.activeSelf && cloth.activeSelf && !all.activeSelf);
            Assert.False(level.gameObject.activeSelf);

            // An old-effect cloth hides the whole sign, and so does colour 8, even though both
            // carry effect 102.
            CEquipItem old = Cloth(10001, 3, 102);
            old.m_ItemInfo.m_bIsOldEffectCloth = true;
            sign.Show(old);
            Assert.False(root.activeSelf);
            sign.Show(Cloth(10001, 8, 102));
            Assert.False(root.activeSelf);

            // Static item data can be shown too. The assertions expect 10001 to use the all
            // background and 20001 the seal background, both with fys_1, while 30001 shows
            // nothing.
            sign.Show(ItemDataMgr.GetByID(10001));
            Assert.True(root.activeSelf && all.activeSelf && level.spriteName == "fys_1");

            sign.Show(ItemDataMgr.GetByID(20001));
            Assert.True(root.activeSelf && seal.activeSelf && !all.activeSelf);
            Assert.Equal("fys_1", level.spriteName);
            sign.Show(ItemDataMgr.GetByID(30001));
            Assert.False(root.activeSelf);

            foreach (GameObject go in new[] { sign.gameObject, root, all, cloth, seal, level.gameObject })
            {
                Object.Destroy(go);
            }
        }

        [Fact]
        public void AttributeViewIsAlwaysClearedAndPutsObjectsBack()
        {
            ClothAttribute_ViewCtrl view = Make<ClothAttribute_ViewCtrl>("View");
            GameObject panel = new GameObject("Panel"), first = new GameObject("First"), second = new GameObject("Second");
            first.transform.localScale = new Vector3(2, 2, 2);
            first.transform.localPosition = new Vector3(5, 0, 0);
            second.transform.localPosition = new Vector3(7, 0, 0);
            // The view keeps parallel lists of objects and their original positions. Only the
            // first object has a stored position, so the second is expected to stay where it is.
            Fields.Set(view, "m_GoAttrInfo", panel);
            Fields.Set(view, "m_listGameObject", new List<GameObject> { first, second });
            Fields.Set(view, "m_listOrgPosition", new List<Vector3> { new Vector3(1, 0, 0) });

            // After this call no attribute info is shown. The first object gets scale 1 and its
            // stored x of 1 back, while the second keeps x 7 because it has no stored entry.
            view.SetClothAttrView(10001, 20001, false);

            Assert.False(view.HasAttrInfo);
            Assert.False(panel.activeSelf);
            Assert.Equal(1f, first.transform.localScale.x);
            Assert.Equal(1f, first.transform.localPosition.x);
            Assert.Equal(7f, second.transform.localPosition.x);

            // The stone view also leaves HasAttrInfo false.
            view.SetStoneAttrView(20001);
            Assert.False(view.HasAttrInfo);
            foreach (GameObject go in new[] { view.gameObject, panel, first, second })
            {
                Object.Destroy(go);
            }
        }

        [Fact]
        public void StuffListMarksShortfallsHidesSpareSlotsAndShowsThePickedCloth()
        {
            // Two stacks of 20001, of 2 and 3, add up to 5 owned. Against a need of 4 the label
            // shows "4", while 20002 has 1 of 3 and is marked as short.
            PlayerBase player = MainPlayer(Cloth(10001, 3, 101), Cloth(20001, 0, 0, 2), Cloth(20001, 0, 0, 3), Cloth(20002, 0, 0, 1));
            ClotEffectLevelUp_StuffList list = Make<ClotEffectLevelUp_StuffList>("List");
            // Three slots are made but only two materials are configured, so the third slot is
            // expected to be hidden.
            ClotEffectLevelUp_StuffItem[] slots = new ClotEffectLevelUp_StuffItem[3];
            for (int i = 0; i < slots.Length; ++i)
            {
                slots[i] = Make<ClotEffectLevelUp_StuffItem>("Slot" + i);
                Fields.Set(slots[i], "m_LabelOwned", Make<UILabel>("Owned"));
                Fields.Set(slots[i], "m_LabelCount", Make<UILabel>("Count"));
                Fields.Set(slots[i], "m_GlobItem", Make<GlobUI_GoodsItem>("Goods"));
                slots[i].transform.parent = list.transform;
            }
            ClothEffect_LevelUpPickBtn pick = Make<ClothEffect_LevelUpPickBtn>("Pick");
            GameObject cell = Make<GlobUI_GoodsItem>("Cell").gameObject;
            Fields.Set(pick, "m_ItemPrefab", cell);
            Fields.Set(pick, "m_ItemDock", pick.transform);
            Fields.Set(list, "m_ArrayItem", slots);
            Fields.Set(list, "m_PickBtn", pick);

            // A ValidTime of -1 is passed the same way for both materials.
            list.InitItemList(new List<ClothEffectItemConfig>
            {
                new ClothEffectItemConfig { ItemID = 20001, ItemCount = 4, ValidTime = -1 },
                new ClothEffectItemConfig { ItemID = 20002, ItemCount = 3, ValidTime = -1 },
            });
            // InitIcon puts one cell for the picked cloth under the pick button's dock. Hide later
            // removes that cell and hides the slots.
            list.InitIcon(player.RoleItem.GetItemByType(10001));

            Assert.Equal("4", Label(slots[0], "m_LabelOwned"));
            Assert.Equal("[ff3300]1", Label(slots[1], "m_LabelOwned"));
            Assert.Equal("/3", Label(slots[1], "m_LabelCount"));
            Assert.False(slots[2].gameObject.activeSelf);
            Assert.Equal(1, pick.transform.childCount);

            list.Hide();
            Assert.False(slots[0].gameObject.activeSelf);
            Assert.Equal(0, pick.transform.childCount);
            Object.Destroy(list.gameObject);
            Object.Destroy(pick.gameObject);
            Object.Destroy(cell);
            Object.Destroy(player.gameObject);
            CommonLogicData.MainPlayer = null;
        }

        /// <summary>
        /// Reads the text of a private UILabel field by reflection, for slots whose labels are not
        /// children found by path.
        /// </summary>
        static string Label(Component owner, string field)
        {
            return ((UILabel)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).text;
        }

        [Fact]
        public void DetailPreviewKeepsOneLevelChosen()
        {
            ClothEffect_DetailPreview preview = Make<ClothEffect_DetailPreview>("Preview");
            GameObject[] checks = { new GameObject("Check1"), new GameObject("Check2") };
            ClothEffect_DetailItem[] items = new ClothEffect_DetailItem[2];
            for (int i = 0; i < items.Length; ++i)
            {
                items[i] = Make<ClothEffect_DetailItem>("Level" + i);
                Fields.Set(items[i], "m_LabelLevel", Make<UILabel>("Label"));
                Fields.Set(items[i], "m_CkExtern", checks[i]);
                // Each item gets level i+1 and the shared preview, which tracks the chosen level.
                items[i].InitItem((ushort)(i + 1), preview);
            }

            // Clicking level 1 and then level 2 must leave only the second check mark on, so
            // choosing a level clears the one chosen before.
            items[0].gameObject.SendMessage("OnClickItem");
            items[1].gameObject.SendMessage("OnClickItem");

            Assert.False(checks[0].activeSelf);
            Assert.True(checks[1].activeSelf);
            foreach (Component c in new Component[] { preview, items[0], items[1] })
            {
                Object.Destroy(c.gameObject);
            }
        }
    }
}
