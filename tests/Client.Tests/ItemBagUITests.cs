/*
 * Drives the item bag window end to end: the constructor registers the cloth group logic, sets up
 * a main player and delivers three cloth groups, and each test opens the bag and acts on it by
 * sending UI messages to named children. Outgoing requests are checked by reading them back from a
 * Loopback server, and server replies are injected through Wire.Receive into the shared observer.
 * The tests cover switching, saving and renaming groups, VIP locks, the transformed-player block,
 * saving a show outfit, the item cells with their tips, cooldowns and arrange mode, and the paging
 * grid of ItemBag_ItemList. Dispose tears down every window and the player so tests stay
 * independent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Logic.CoolDownData;
using PrideLor.Client.Logic.Mall;
using PrideLor.Client.Network.Mall;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Stub grid cell that only records which index it was last asked to show, so a test can watch
    /// a UIOverlappedGrid page without building real cell content.
    /// </summary>
    class PageCell : UIOverlappedCell
    {
        /// <summary>
        /// Holds -1 until OnCellShow first runs, then the index of the last cell shown.
        /// </summary>
        public int m_Shown = -1;

        public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex) { }
        public override void OnCellSelect(int nCellIndex) { }
        public override void OnCellRefresh(int nCellIndex) { }
        public override void OnCellShow(int nCellIndex) { m_Shown = nCellIndex; }
        public override void OnCellHide() { }
    }

    /// <summary>
    /// The item bag window (ui_itembag): its cloth group panel, and the item tips and item list parts.
    /// </summary>
    public class ItemBagUITests : IDisposable
    {
        /// <summary>
        /// Shared by the cloth group logic and by Wire.Receive, so injected server messages reach
        /// the same handlers the bag listens to.
        /// </summary>
        NetMsgObserver m_Observer = new NetMsgObserver();
        PlayerBase m_Player;

        /// <summary>
        /// Static caches, tip boxes and message waits are reset first, so leftovers from an earlier
        /// test cannot leak into this one.
        /// </summary>
        public ItemBagUITests()
        {
            ClothGroupLogic.CreateLogic(m_Observer).RegistNetMessage();
            ClothGroupData.ClearClothGroupCache();
            TipsBoxMgr.s_Boxes.Clear();
            MsgWaitMgr.StopWaiting();
            MainCoroutine.InitMainCoroutine();
            m_Player = new GameObject("me").AddComponent<PlayerBase>();
            m_Player.RoleAttr = new PlayerAttr { RoleID = 11 };
            CommonLogicData.MainPlayer = m_Player;
            // Three cloth groups arrive before any test opens the bag. After a leading 1 and the
            // count 3, each group is its id, its name, a byte, a cloth count and that many
            // type/item pairs. Party (id 1) holds 10001 and 10002, Work (id 2) holds 10003, and
            // Gala (id 3) carries byte 2 and no clothes. The tests read Gala's 2 back as the vip_2
            // badge and its Lock.
            Wire.Receive<GameMsg_S2C_GetClothGroups>(m_Observer, (byte)1, (ushort)3,
                (byte)1, "Party", (byte)0, (ushort)2, (byte)1, 10001u, (byte)2, 10002u,
                (byte)2, "Work", (byte)0, (ushort)1, (byte)1, 10003u,
                (byte)3, "Gala", (byte)2, (ushort)0);
        }

        /// <summary>
        /// Undoes the constructor's global state: every window goes, MainLogicData's player is
        /// cleared and the player object is destroyed.
        /// </summary>
        public void Dispose()
        {
            UIMgr.DestoryAllUI();
            CommonLogicData.MainPlayer = null;
            UnityEngine.Object.Destroy(m_Player.gameObject);
        }

        /// <summary>
        /// Shows the bag synchronously with the given source window, then clicks ClothGroup/Open so
        /// the group panel and its rows exist before any test looks at them.
        /// </summary>
        static ItemBagControl OpenBag(object from)
        {
            UIMgr.ShowUISync(UIFlag.ui_itembag, from);
            ItemBagControl bag = Wire.Window<ItemBagControl>(UIFlag.ui_itembag);
            Click(bag, "ClothGroup/Open");
            return bag;
        }

        /// <summary>
        /// Walks the child path and triggers its OnClick handler by message; a wrong path fails
        /// with a null reference on Find.
        /// </summary>
        static void Click(Component root, string path)
        {
            root.transform.Find(path).gameObject.SendMessage("OnClick");
        }

        /// <summary>
        /// Rows are the children of the group grid in list order, so index 0 is Party, 1 is Work
        /// and 2 is Gala.
        /// </summary>
        static Transform Row(ItemBagControl bag, int index)
        {
            return bag.transform.Find("ClothGroup/List/Grid").GetChild(index);
        }

        static T Part<T>(Transform row, string path) where T : Component
        {
            return row.Find(path).GetComponent<T>();
        }

        /// <summary>
        /// Lists the events the group panel's state machine has been sent, which the tests use to
        /// tell whether a switch went through.
        /// </summary>
        static List<string> FsmEvents(ItemBagControl bag)
        {
            return bag.transform.Find("ClothGroup").GetComponent<PlayMakerFSM>().m_SentEvents;
        }

        [Fact]
        public void ClothGroupsListInTheBagAndAreWornSavedAndRenamed()
        {
            using (Loopback server = new Loopback())
            {
                ItemBagControl bag = OpenBag(UIFlag.ui_world);
                Assert.Equal(UIFlag.ui_world, bag.FromWhere);
                // One row per received group, including the locked Gala row.
                Assert.Equal(3, bag.transform.Find("ClothGroup/List/Grid").childCount);
                Assert.Equal("Work", Part<UIInput>(Row(bag, 1), "Name").text);
                Assert.False(Part<UISprite>(Row(bag, 0), "Lock").gameObject.activeSelf);
                Assert.True(Part<UISprite>(Row(bag, 2), "Lock").gameObject.activeSelf);
                // Gala's byte 2 shows as sprite vip_2, and the row is locked because the player is
                // not yet VIP.
                Assert.Equal("vip_2", Part<UISprite>(Row(bag, 2), "Vip").spriteName);

                Click(Row(bag, 1), "Select");
                // Clicking Work's row sends its group id, 2, as the single byte of the select
                // request.
                Assert.Equal((byte)2, server.Read(GameMsgType.MSG_C2S_SelectClothGroup).GetByte());
                // The bag changes only when the reply arrives: this reply names group 2, so the
                // current id label and the fitting follow it.
                Wire.Receive<GameMsg_S2C_SelectClothGroupRes>(m_Observer, (byte)2, "", (ushort)0);
                Assert.Equal("2", bag.transform.Find("ClothGroup/CurrentID").GetComponent<UILabel>().text);
                // The panel is sent exactly one OnClick, only after the reply.
                Assert.Equal(new[] { "OnClick" }, FsmEvents(bag));
                // Work's only cloth, 10003 in slot type 1, is now on the fitting model.
                Assert.Equal(10003u, bag.Fitting.FittingCloths[(ItemCloth_Type)1].ItemInfo.m_nType);

                Click(bag, "ClothGroup/Save");
                NetReadBuffer save = server.Read(GameMsgType.MSG_C2S_UpdateClothGroup);
                // The save request carries the current group id, then the cloth count and each
                // type/item pair, here 2, 1, 1 and 10003.
                Assert.Equal(new object[] { (byte)2, (ushort)1, (byte)1, 10003u }, new object[] { save.GetByte(), save.GetUShort(), save.GetByte(), save.GetUInt() });

                Part<UIInput>(Row(bag, 0), "Name").text = "Club";
                // OnFinishInput on the row commits the edited name, and the rename request carries
                // Party's id 1 and the new text.
                Row(bag, 0).gameObject.SendMessage("OnFinishInput");
                NetReadBuffer rename = server.Read(GameMsgType.MSG_C2S_UpdateClothGroupName);
                Assert.Equal((byte)1, rename.GetByte());
                Assert.Equal("Club", rename.GetPerfixString());
            }
        }

        [Fact]
        public void VipRowsUnlockOnRefreshAndTheCurrentGroupOrAnEmptyNameSendNothing()
        {
            // No Loopback here, so nothing these steps could send is read.
            ItemBagControl bag = OpenBag(null);
            m_Player.RoleAttr.IsVIP = true;
            m_Player.RoleAttr.VIPLevel = 1;
            // The lock state is recomputed only when this broadcast is received. VIP level 1 is
            // still below Gala's 2, so the row stays locked.
            Messenger.Broadcast(GameMsgsInform.ClothGroup_ChangeGroupName);
            Assert.True(Part<UISprite>(Row(bag, 2), "Lock").gameObject.activeSelf);
            m_Player.RoleAttr.VIPLevel = 2;
            Messenger.Broadcast(GameMsgsInform.ClothGroup_ChangeGroupName);
            // At level 2 the next refresh unlocks Gala.
            Assert.False(Part<UISprite>(Row(bag, 2), "Lock").gameObject.activeSelf);

            // Party is already the current group (the constructor's leading 1), so clicking it
            // gives the panel's OnClick but no group change.
            Click(Row(bag, 0), "Select");
            Assert.Equal(new[] { "OnClick" }, FsmEvents(bag));

            // An emptied name is not committed: the field goes back to Party.
            Part<UIInput>(Row(bag, 0), "Name").text = "";
            Row(bag, 0).gameObject.SendMessage("OnFinishInput");
            Assert.Equal("Party", Part<UIInput>(Row(bag, 0), "Name").text);
        }

        [Fact]
        public void ATransformedPlayerCannotSwitchOrSaveGroups()
        {
            ItemBagControl bag = OpenBag(null);
            // A non-zero TransformID marks the player as transformed.
            m_Player.RoleAttr.TransformID = 5;
            Click(Row(bag, 1), "Select");
            Click(bag, "ClothGroup/Save");
            // Each refused action, select and save, raises its own tip box, and the panel is sent
            // no event.
            Assert.Equal(2, TipsBoxMgr.s_Boxes.Count);
            Assert.Equal("You cannot change clothes while transformed.", TipsBoxMgr.s_Boxes[0].m_strContent);
            Assert.Empty(FsmEvents(bag));
        }

        [Fact]
        public void SavingAnExistingShowOutfitSendsOnlyTheClothesItLacks()
        {
            CEquipItem held = new CEquipItem { m_ItemInfo = ItemDataMgr.GetByID(10001) };
            // Show slot 4 already wears 10001 in type 1 and has nothing in type 2.
            CatWalkEquipData.SetClothGroup(new Dictionary<byte, CatWalkClothGridInfo> {
                { 4, new CatWalkClothGridInfo { m_dicCloth = new Dictionary<ItemCloth_Type, CEquipItem> { { (ItemCloth_Type)1, held }, { (ItemCloth_Type)2, null } } } } });
            using (Loopback server = new Loopback())
            {
                ItemBagControl bag = OpenBag(UIFlag.ui_catwalkclothsetting);
                // The slot index is set after opening because the save below reads it from the
                // bag.
                bag.CatWalkClothSettingIndexID = 4;
                // Switches to Party, whose clothes are 10001 (type 1) and 10002 (type 2).
                Wire.Receive<GameMsg_S2C_SelectClothGroupRes>(m_Observer, (byte)1, "", (ushort)0);

                Click(bag, "ClothGroup/Save");
                NetReadBuffer save = server.Read(GameMsgType.MSG_C2S_TShow_UpdateClothGroup);
                // The show save starts with the slot index 4; the int after it is read only to
                // move past it.
                Assert.Equal((byte)4, save.GetByte());
                save.GetInt();
                // Only type 2 with 10002 is sent, count 1: type 1 already holds 10001 in the slot,
                // so it is left out.
                Assert.Equal(new object[] { (ushort)1, (byte)2, 10002u }, new object[] { save.GetUShort(), save.GetByte(), save.GetUInt() });
            }
            CatWalkEquipData.SetClothGroup(new Dictionary<byte, CatWalkClothGridInfo>());
        }

        [Fact]
        public void TheBagShowsItsItemsWithTipsAndCoolDownsTriesClothesOnAndArrangesItemsToStorage()
        {
            // A fresh PlayerItem so that only the gown and the horn are in the bag.
            m_Player.RoleItem = new PlayerItem();
            CEquipItem gown = new CEquipItem { m_ItemInfo = ItemDataMgr.GetByID(10003), m_nMatune = 93660 };
            CItemBase horn = new CItemBase { m_ItemInfo = ItemDataMgr.GetByID(30001), m_nCount = 5 };
            m_Player.RoleItem.m_ListItem.AddRange(new[] { gown, horn });
            // The cooldown is registered under type 3, and the assertions below expect it on the
            // horn, not on the gown.
            CoolDownData.UpdateCoolDown(new CoolDownInfo { m_nType = 3, m_nDuration = 7 });
            // Listing 30001 as a mall good is what gives the horn cell its Renewal option used
            // below.
            MallGoodsData.Load(new Dictionary<uint, MallGood> { { 30001u, new MallGood { m_nType = 30001 } } });
            ItemBagControl bag = OpenBag(UIFlag.ui_world);
            // Child 0 of Items is not one of the two items, so the gown is child 1 and the horn
            // child 2.
            Transform gownCell = bag.transform.Find("Items").GetChild(1), hornCell = bag.transform.Find("Items").GetChild(2);

            // The gown's m_nMatune of 93660 is expected as 1d2h, while the counted horn shows its
            // count as 5pcs instead.
            Assert.Equal(new[] { "Silk Gown", "1d2h", "5pcs" }, new[] { Part<UILabel>(gownCell, "Info/Name").text, Part<UILabel>(gownCell, "Info/Time").text, Part<UILabel>(hornCell, "Info/Time").text });
            Assert.True(hornCell.Find("CoolDown").gameObject.activeSelf && !gownCell.Find("CoolDown").gameObject.activeSelf);
            // The fill is compared to three decimals against 0.23.
            Assert.Equal(0.23f, Part<UISprite>(hornCell, "CoolDown/Fill").fillAmount, 3);
            Assert.Equal("Soft silk.", Part<UILabel>(gownCell, "Tips/Box/Text").text);
            // The two tip arrows face opposite ways, 180 degrees for the gown and 0 for the horn.
            Assert.Equal(180f, Math.Abs(gownCell.Find("Tips/Box/Arrow").localEulerAngles.y), 3);
            Assert.Equal(0f, hornCell.Find("Tips/Box/Arrow").localEulerAngles.y, 3);
            // Clicking Detail turns on the tip box collider.
            Click(gownCell, "Detail");
            Assert.True(Part<BoxCollider>(gownCell, "Tips/Box").enabled);

            // Clicking a cloth cell puts it on the fitting model, sends the cell's FSM gouxuan and
            // shows Replace only on that cell.
            gownCell.gameObject.SendMessage("OnClick");
            Assert.True(bag.Fitting.IsOnCloth(gown));
            Assert.Equal("gouxuan", gownCell.GetComponent<PlayMakerFSM>().m_SentEvents.Last());
            Assert.True(gownCell.Find("Replace").gameObject.activeSelf && !hornCell.Find("Replace").gameObject.activeSelf);

            // Renewal opens a confirm box with the item's description and a Renew button.
            Click(hornCell, "Renewal");
            Assert.Equal(new[] { "Speaks to the whole line.", "Renew" }, new[] { TipsBoxMgr.s_Boxes[0].m_strContent, TipsBoxMgr.s_Boxes[0].m_strYesText });

            // Holding a press for 1.1 seconds (eleven 0.1 s steps) switches the bag into arrange
            // mode.
            hornCell.gameObject.SendMessage("OnPress", true);
            for (int i = 0; i < 11; i++) EngineLoop.Step(0.1f);
            Assert.True(bag.InArrange && hornCell.Find("Mask").gameObject.activeSelf && hornCell.Find("ToStore").gameObject.activeSelf);
            // The gown is in the Work group, so it is marked HasCollocation and gets no ToStore
            // button.
            Assert.True(gownCell.Find("HasCollocation").gameObject.activeSelf && !gownCell.Find("ToStore").gameObject.activeSelf);
            // ToStore swaps to Cancel; Cancel undoes the choice, so the horn can no longer be
            // revoked.
            Click(hornCell, "ToStore");
            Assert.True(hornCell.Find("Cancel").gameObject.activeSelf && !hornCell.Find("ToStore").gameObject.activeSelf);
            Click(hornCell, "Cancel");
            Assert.False(hornCell.Find("Cancel").gameObject.activeSelf || bag.CanRevoke(horn));
            CoolDownData.ClearData();

            // Showing the bag again keeps three cells; one frame is stepped so the refreshed cells
            // exist before child 1 is looked up again.
            UIMgr.ShowUISync(UIFlag.ui_itembag, UIFlag.ui_world);
            EngineLoop.Step(0.02f);
            Assert.Equal(3, bag.transform.Find("Items").childCount);
            gownCell = bag.transform.Find("Items").GetChild(1);
            gownCell.gameObject.SendMessage("OnClick");
            // Replace hands over to the cloth effect window and closes the bag.
            Click(gownCell, "Replace");
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_clotheffect) && !UIMgr.IsUIShowing(UIFlag.ui_itembag));
        }

        [Fact]
        public void TheItemListBuildsItsGridOnceAndLaterOnlyRewindsIt()
        {
            // The list is built by hand with one stub cell; m_Grid is injected by reflection
            // before the first ReinitList.
            ItemBag_ItemList list = new GameObject("list").AddComponent<ItemBag_ItemList>();
            UIOverlappedGrid grid = new GameObject("grid").AddComponent<UIOverlappedGrid>();
            PageCell cell = new GameObject("cell").AddComponent<PageCell>();
            grid.transform.parent = list.transform;
            cell.transform.parent = grid.transform;
            Fields.Set(list, "m_Grid", grid);

            // First build with 2 pages: two drags go from 0 to 1 and stop there, so the cell shows
            // 1.
            list.ReinitList(2);
            grid.DragNext();
            grid.DragNext();
            Assert.Equal(1, cell.m_Shown);
            // A later ReinitList only rewinds the grid to 0, whatever count it is given.
            list.ReinitList(5);
            Assert.Equal(0, cell.m_Shown);
            grid.DragNext();
            grid.DragNext();
            // Two drags still stop at 1 even though 5 was passed, so the page count from the first
            // build is kept.
            Assert.Equal(1, cell.m_Shown);
            UnityEngine.Object.Destroy(list.gameObject);
        }
    }
}
