/*
 * Covers the cloth side of the client: the binary handbook reader, attribute search over bag items
 * and mall goods, seal scores, effect group rows, cloth-group network answers and cool-down
 * ticking. The constructor registers the group and effect logic on a fresh observer and clears the
 * group cache, cool-downs and tips. It also subscribes two counters to the group broadcasts, and
 * Dispose removes them so that counts never carry into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Data.Handbook;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Logic.CoolDownData;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Mall;
using PrideLor.Client.Network.Player;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Cloth attributes, effects, groups, cool-downs and the handbook file. The search tests use the
    /// shipped Resources/Data tables (Handbook.bytes, ItemInfo.txt, ClothEffect.txt).
    /// </summary>
    public class ClothTests : IDisposable
    {
        NetMsgObserver m_Observer = new NetMsgObserver();
        int m_SelectBroadcasts;
        int m_NameBroadcasts;

        public ClothTests()
        {
            ClothGroupLogic.CreateLogic(m_Observer).RegistNetMessage();
            ClothEffectLogic.CreateLogic(m_Observer).RegistNetMessage();
            ClothGroupData.ClearClothGroupCache();
            CoolDownData.ClearData();
            TipsBoxMgr.s_Boxes.Clear();
            Messenger.AddListener("ClothGroup_SelectGroup", OnSelectGroup);
            Messenger.AddListener("ClothGroup_ChangeGroupName", OnChangeGroupName);
        }

        public void Dispose()
        {
            Messenger.RemoveListener("ClothGroup_SelectGroup", OnSelectGroup);
            Messenger.RemoveListener("ClothGroup_ChangeGroupName", OnChangeGroupName);
        }

        void OnSelectGroup()
        {
            m_SelectBroadcasts++;
        }

        void OnChangeGroupName()
        {
            m_NameBroadcasts++;
        }


        /// <summary>
        /// Builds a bag item from the static item table; a nonzero effectId gives it a seal.
        /// </summary>
        static CItemBase Bag(uint type, uint effectId = 0)
        {
            CEquipItem item = new CEquipItem();
            item.m_ItemInfo = ItemDataMgr.GetByID(type);
            item.m_EffectId = effectId;
            return item;
        }

        static List<uint> Types(List<CItemBase> items)
        {
            return items.ConvertAll(i => i.ItemInfo.m_nType);
        }

        /// <summary>
        /// Unlike the ceremony tests' helper, this returns null when no tip has been shown.
        /// </summary>
        static string Tip()
        {
            return TipsBoxMgr.s_Boxes.Count == 0 ? null : TipsBoxMgr.s_Boxes[TipsBoxMgr.s_Boxes.Count - 1].m_strContent;
        }

        #region handbook file
        /// <summary>
        /// The length prefix counts UTF-8 bytes, not characters, so non-ASCII strings need more
        /// prefix than their character count.
        /// </summary>
        static void Str(BinaryWriter w, string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            w.Write((ushort)bytes.Length);
            w.Write(bytes);
        }

        /// <summary>
        /// Sections in order: the handbook entries 7001 and 7002, the attribute-type table written
        /// by the caller, the stone groups of effect 8001 as three (attribute group, added value)
        /// pairs, and three (level, value) thresholds.
        /// </summary>
        static string WriteHandbook(Action<BinaryWriter> attrTypes)
        {
            string path = Path.GetTempFileName();
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write((ushort)2);
                w.Write(7001u); Str(w, "商城"); w.Write((ushort)0); w.Write((byte)1);
                w.Write((ushort)1); w.Write((byte)1); w.Write(5u);
                w.Write(7002u); Str(w, "Quest"); w.Write((ushort)2); w.Write(7001u); w.Write(7003u); w.Write((byte)2);
                w.Write((ushort)3); w.Write((byte)1); w.Write(10u); w.Write((byte)2); w.Write(30u); w.Write((byte)3); w.Write(20u);
                attrTypes(w);
                w.Write((ushort)1);
                w.Write(8001u); w.Write((ushort)3);
                w.Write((byte)1); w.Write(4u); w.Write((byte)2); w.Write(9u); w.Write((byte)1); w.Write(2u);
                w.Write((ushort)3);
                w.Write((byte)2); w.Write(300u); w.Write((byte)0); w.Write(100u); w.Write((byte)1); w.Write(200u);
            }
            return path;
        }

        static void AttrTypes(BinaryWriter w, params byte[] ids)
        {
            w.Write((ushort)ids.Length);
            foreach (byte id in ids)
            {
                // Each attribute type carries a name, a sprite and a group byte; id 2 goes to
                // group 1 and every other id to group 2.
                w.Write(id); Str(w, "attr" + id); Str(w, "sprite" + id); w.Write((byte)(id == 2 ? 1 : 2));
            }
        }

        [Fact]
        public void HandbookFileIsReadTableByTableAndThenClosed()
        {
            string path = WriteHandbook(w => AttrTypes(w, 1, 2, 3));
            XQFileStream xFs = new XQFileStream(path);
            CHandbookInfoMgr mgr = new CHandbookInfoMgr();
            Assert.True(mgr.Load(xFs));
            // Load closes the stream itself once all tables are read.
            Assert.False(xFs.IsOpen());
            File.Delete(path);

            CHandbookInfo cloth = mgr.GetHandBookInfo(7002);
            Assert.Equal((ushort)1, cloth.SortID);
            Assert.Equal("商城", mgr.GetHandBookInfo(7001).mStrGetWay);
            Assert.Equal(new List<uint> { 7001, 7003 }, cloth.mListRecommendedGroups);
            // The attributes are written as (1,10), (2,30), (3,20) and come back sorted by value
            // descending.
            Assert.Equal(new uint[] { 30, 20, 10 }, cloth.mListClothAttr.ConvertAll(a => a.m_nAttrValue).ToArray());
            // 7003 appears only as a recommended group, not as an entry, so it has no info.
            Assert.Null(mgr.GetHandBookInfo(7003));

            Assert.Equal(new List<byte> { 1, 3 }, mgr.GetGroupAttrIDByGroupID(2));
            Assert.Equal(new List<string> { "sprite1", "sprite3" }, mgr.GetGroupAttrSpriteNameByGroupID(2));
            Assert.Equal("sprite2", mgr.GetAttrSpriteNameByID(2));
            Assert.Equal((byte)1, mgr.GetAttrGroupByID(2));
            Assert.Equal((byte)0, mgr.GetAttrGroupByID(9));

            Assert.True(mgr.CheckHasEffectStone(8001));
            // The pairs (1,4), (2,9), (1,2) are returned by added value descending.
            Assert.Equal(new uint[] { 9, 4, 2 }, mgr.GetTopGroupByID(8001, 5).ConvertAll(v => v.m_nAddedValue).ToArray());
            // Group 1 occurs twice, and the value returned is 2, from its later pair; absent group
            // 3 gives 0.
            Assert.Equal(2u, mgr.GetAddedValueByAttrGroup(8001, 1));
            Assert.Equal(0u, mgr.GetAddedValueByAttrGroup(8001, 3));
            Assert.Empty(mgr.GetGroupListByID(8002));

            // The thresholds are level 0 at 100, 1 at 200 and 2 at 300: 150 falls in level 1, 100
            // in level 0, and 999, above every threshold, in the top level 2.
            Assert.Equal((ClothAttrValueLevel)1, mgr.GetValueLevel(150));
            Assert.Equal((ClothAttrValueLevel)0, mgr.GetValueLevel(100));
            Assert.Equal((ClothAttrValueLevel)2, mgr.GetValueLevel(999));
        }

        [Fact]
        public void MissingShortOrDuplicatedHandbookFilesLoadNothingOrThrow()
        {
            XQFileStream missing = new XQFileStream(Path.Combine(Path.GetTempPath(), "no-such-handbook.bytes"));
            CHandbookInfoMgr empty = new CHandbookInfoMgr();
            Assert.False(missing.IsOpen());
            // A file that fails to open still counts as a successful load, but it loads no tables;
            // with no thresholds, any value maps to SSS.
            Assert.True(empty.Load(missing));
            Assert.Null(empty.GetHandBookInfo(7001));
            Assert.Equal(ClothAttrValueLevel.SSS, empty.GetValueLevel(5));

            string path = WriteHandbook(w => AttrTypes(w, 1, 2, 1));
            // A repeated attribute id (1) makes the load throw ArgumentException.
            Assert.Throws<ArgumentException>(() => new CHandbookInfoMgr().Load(new XQFileStream(path)));
            byte[] bytes = File.ReadAllBytes(path);
            // Keeping only 8 bytes cuts the data inside the first entry, so reading runs past the
            // end.
            File.WriteAllBytes(path, new ArraySegment<byte>(bytes, 0, 8).ToArray());
            Assert.Throws<EndOfStreamException>(() => new CHandbookInfoMgr().Load(new XQFileStream(path)));
            File.Delete(path);
        }
        #endregion

        #region attributes
        [Fact]
        public void AttributeSearchRanksBagItemsWithTheirSealBonus()
        {
            List<CItemBase> bag = new List<CItemBase> { Bag(30001), Bag(10003), Bag(10002, 101), Bag(10004), Bag(10001, 101), Bag(10005), Bag(20001) };

            List<CItemBase> found = ClothAttributeData.GetItemBagListByAttr(bag, new List<byte> { 1 });

            // Ranked by m_nTopAttrValue descending. Bag items without attribute 1 among their
            // counted attributes (30001, 10002 and 10005 here) are left out.
            Assert.Equal(new List<uint> { 10001, 20001, 10003, 10004 }, Types(found));
            Assert.Equal(new List<uint> { 45, 15, 12, 8 }, found.ConvertAll(i => i.m_nTopAttrValue));
        }

        [Fact]
        public void OnlyTheTopTwoAttributesCountAndOldEffectClothesGetNoBonus()
        {
            List<CItemBase> bag = new List<CItemBase> { Bag(10001, 101), Bag(10003), Bag(10005), Bag(10002, 101) };

            List<CItemBase> found = ClothAttributeData.GetItemBagListByAttr(bag, new List<byte> { 4 });
            Assert.Equal(new List<uint> { 10003, 10002, 10005 }, Types(found));
            Assert.Equal(new List<uint> { 40, 25, 22 }, found.ConvertAll(i => i.m_nTopAttrValue));
            // Asking for attributes 1 and 3 together gives the best hit a value of 65.
            Assert.Equal(65u, ClothAttributeData.GetItemBagListByAttr(bag, new List<byte> { 1, 3 })[0].m_nTopAttrValue);
            // An empty attribute request matches nothing.
            Assert.Empty(ClothAttributeData.GetItemBagListByAttr(bag, new List<byte>()));
        }

        [Fact]
        public void MallGoodsScoreWithoutSealsAndTiesGoByTypeDescending()
        {
            CItemInfo dress = ItemDataMgr.GetByID(10001);
            List<MallGood> goods = new List<MallGood>
            {
                new MallGood { m_nType = 1, m_ItemInfo = dress },
                new MallGood { m_nType = 3, m_ItemInfo = ItemDataMgr.GetByID(20001) },
                new MallGood { m_nType = 2, m_ItemInfo = dress },
            };

            List<MallGood> found = ClothAttributeData.GetMallGoodListByAttr(goods, new List<byte> { 1 });

            // The two goods share a dress and tie at 30, so the higher type (2) comes first; the
            // other item follows at 15.
            Assert.Equal(new List<uint> { 2, 1, 3 }, found.ConvertAll(g => g.m_nType));
            Assert.Equal(new List<uint> { 30, 30, 15 }, found.ConvertAll(g => g.m_nTopAttrValue));
        }

        [Fact]
        public void SealTotalAddsSeasonGroupsAndSubtractsTheOthers()
        {
            // The season setup has group list {1} and per-group values {1:3, 3:5}, which
            // GetStoneAttrTotalScore reads for the seal total.
            CatWalkData.InitCatWalkInfo(new List<uint> { 1, 2, 3, 4, 5, 6 }, 1, 1, 1, CatWalkTimeStage.None, false, 0, 0, "", "",
                new List<byte> { 1 }, 0, 0, 0, new Dictionary<byte, short> { { 1, 3 }, { 3, 5 } });

            Assert.Equal(15f, ClothAttributeData.GetStoneAttrTotalScore(20001));
            // An item missing from the table scores 0 instead of failing.
            Assert.Equal(0f, ClothAttributeData.GetStoneAttrTotalScore(99999));
        }
        #endregion

        #region effects
        [Fact]
        public void EffectGroupRowsNameTheirSealAndCountOnlyMaxLevelsAsComplete()
        {
            ClothEffectStaticDataMgr effects = EffectInfoMgr.m_ClothEffectStaticDataMgr;
            ClothEffectInfo top = effects.GetClothEffectInfoByEffectId(102);
            ClothEffectInfo unknownSeal = new ClothEffectInfo { m_Level = 3, m_RelatedItemId = 99999, m_ItemClothType = 2, m_EffectName = "Moon" };

            // Rows whose related item is known are named after the group plus "Seal"; the unknown
            // item keeps its own effect name. The total comes from the constructor (5), not from
            // the row count (3).
            ClothEffect_GroupUIInfo group = new ClothEffect_GroupUIInfo("Sweet", new List<ClothEffectInfo> { top, unknownSeal, top }, 5);
            group.OnEquipItem(effects.GetClothEffectInfoByEffectId(101));
            // Equipping 101 then 102 raises the first row to level 2 and leaves the duplicate
            // third row unequipped, so only one row counts as complete.
            group.OnEquipItem(top);

            Assert.Equal(new List<string> { "Sweet Seal", "Moon", "Sweet Seal" }, group.m_ListItemInfo.ConvertAll(i => i.m_EffectName));
            Assert.Equal((ushort)2, group.m_ListItemInfo[0].m_CurLevel);
            Assert.False(group.m_ListItemInfo[2].m_bEquip);
            Assert.Equal(1, group.m_CompleteNum);
            Assert.Equal(5, group.m_TotalCount);
            Assert.Null(effects.GetClothEffectInfoByEffectId(5));

            ClothEffectSuitInfo suit = new ClothEffectSuitInfo();
            // The progress is taken from the handbook progress when a suit exists, is 0 without a
            // suit, and a null progress still keeps the suit.
            Assert.Equal(40u, ClothEffectData.GetSuitData(suit, new ClothEffectHandbookProgress { m_CompleteProgress = 40 }).m_Progress);
            Assert.Equal(0u, ClothEffectData.GetSuitData(null, new ClothEffectHandbookProgress { m_CompleteProgress = 40 }).m_Progress);
            Assert.Same(suit, ClothEffectData.GetSuitData(suit, null).SuitInfo);
        }
        #endregion

        #region groups
        void ReceiveGroups()
        {
            // Selects group 1 and sends two groups: Party with items in slots 1 and 2, and Work
            // with one item in slot 1.
            Wire.Receive<GameMsg_S2C_GetClothGroups>(m_Observer, (byte)1, (ushort)2,
                (byte)1, "Party", (byte)0, (ushort)2, (byte)1, 10001u, (byte)2, 10002u,
                (byte)2, "Work", (byte)0, (ushort)1, (byte)1, 10003u);
        }

        [Fact]
        public void ClothesTheServerRefusesAreNotWornAndAreNamedInATip()
        {
            ReceiveGroups();
            // The server refuses 10002, so only slot 1 remains worn and the tip names the refused
            // item between newlines.
            Wire.Receive<GameMsg_S2C_SelectClothGroupRes>(m_Observer, (byte)1, "", (ushort)1, 10002u, "ClothGroup_ItemMissing");

            Assert.Equal(new Dictionary<byte, uint> { { 1, 10001 } }, ClothGroupData.m_dicCurrentEquip);
            Assert.Equal("\nDenim Jacket is no longer in your bag.\n", Tip());

            // A refused select keeps group 1 current and shows the tip for the error key. Both
            // answers broadcast, giving 2.
            Wire.Receive<GameMsg_S2C_SelectClothGroupRes>(m_Observer, (byte)2, "SelectClothGroup_Locked", (ushort)0);
            Assert.Equal((byte)1, ClothGroupData.m_nCurrentGroupID);
            Assert.Equal("This cloth group is locked.", Tip());
            Assert.Equal(2, m_SelectBroadcasts);
        }

        [Fact]
        public void GroupClothesAndNamesChangeOnlyWithoutAnError()
        {
            ReceiveGroups();
            // Group 2 takes 10004 in slot 3. The unknown group 9 changes nothing, and group 1's
            // answer carries an error and leaves its two items. The three answers produce only one
            // tip.
            Wire.Receive<GameMsg_S2C_UpdateClothGroupRes>(m_Observer, (byte)2, "", (ushort)0, (ushort)1, (byte)3, 10004u);
            Wire.Receive<GameMsg_S2C_UpdateClothGroupRes>(m_Observer, (byte)9, "", (ushort)0, (ushort)0);
            Wire.Receive<GameMsg_S2C_UpdateClothGroupRes>(m_Observer, (byte)1, "ClothGroup_ItemMissing", (ushort)1, 10001u, "ClothGroup_ItemMissing", (ushort)0);

            Assert.Equal(10004u, ClothGroupData.GetClothGroupByID(2).m_listClothInfo[0].m_nItemID);
            Assert.Equal(2, ClothGroupData.GetClothGroupByID(1).m_listClothInfo.Count);
            Assert.Single(TipsBoxMgr.s_Boxes);

            // Only the answer without an error renames; the invalid name keeps "Party" and shows a
            // tip, yet both answers broadcast.
            Wire.Receive<GameMsg_S2C_UpdateClothGroupNameRes>(m_Observer, (byte)2, "Dance", "");
            Wire.Receive<GameMsg_S2C_UpdateClothGroupNameRes>(m_Observer, (byte)1, "Bad", "UpdateClothGroupName_Invalid");
            Assert.Equal("Dance", ClothGroupData.GetClothGroupByID(2).m_strGroupName);
            Assert.Equal("Party", ClothGroupData.GetClothGroupByID(1).m_strGroupName);
            Assert.Equal("That name cannot be used.", Tip());
            Assert.Equal(2, m_NameBroadcasts);

            ClothGroupData.ClearClothGroupCache();
            Assert.Null(ClothGroupData.GetClothGroupByID(2));
        }
        #endregion

        #region cool-downs
        static GameMsg_S2C_GetCoolDown CoolDowns()
        {
            GameMsg_S2C_GetCoolDown msg = new GameMsg_S2C_GetCoolDown();
            // Two cool-downs: type 5 lasting 3 seconds and type 6 lasting 1.
            msg.doDecode(Wire.Read(Wire.Body((ushort)2, (ushort)5, 3, (ushort)6, 1)));
            return msg;
        }

        [Fact]
        public void CoolDownsTickOncePerWholeSecond()
        {
            GameMsg_S2C_GetCoolDown msg = CoolDowns();
            CoolDownData.SerializeCoolDownData(msg.m_ListCoolDownData);

            // Time accumulates and ticks once per whole second: 0.6 + 0.6 gives one tick (3 to 2)
            // with 0.2 left, and another 0.6 only reaches 0.8.
            CoolDownData.Update(0.6f);
            CoolDownData.Update(0.6f);
            Assert.Equal(2, CoolDownData.GetCoolDownTime(5));
            CoolDownData.Update(0.6f);
            Assert.Equal(2, CoolDownData.GetCoolDownTime(5));

            Assert.True(CoolDownData.IsCoolDownDataLoaded);
            // The decoded message still reads 3, so ticking never touches the message's own list.
            Assert.Equal(3, msg.m_ListCoolDownData[0].m_nDuration);
        }

        [Fact]
        public void CoolDownsStopAtZeroAndUpdatesAddOrRemoveThem()
        {
            CoolDownData.SerializeCoolDownData(CoolDowns().m_ListCoolDownData);
            CoolDownData.Update(1f);
            CoolDownData.Update(1f);
            // After two seconds type 6 stays at 0 instead of going negative, and type 5 goes from
            // 3 to 1.
            Assert.Equal(0, CoolDownData.GetCoolDownTime(6));
            Assert.Equal(1, CoolDownData.GetCoolDownTime(5));

            GameMsg_S2C_UpdateCoolDown update = new GameMsg_S2C_UpdateCoolDown();
            update.doDecode(Wire.Read(Wire.Body((ushort)9, 4)));
            CoolDownData.UpdateCoolDown(update.m_ItemCoolDown);
            // A zero duration removes type 5, and 7 replaces type 6's value. The new type 9 info
            // itself is ticked, since the decoded update reads 3 afterwards.
            CoolDownData.UpdateCoolDown(new CoolDownInfo { m_nType = 5, m_nDuration = 0 });
            CoolDownData.UpdateCoolDown(new CoolDownInfo { m_nType = 6, m_nDuration = 7 });
            CoolDownData.Update(1f);

            Assert.Equal(3, update.m_ItemCoolDown.m_nDuration);
            Assert.Equal(0, CoolDownData.GetCoolDownTime(5));
            Assert.Equal(6, CoolDownData.GetCoolDownTime(6));

            CoolDownData.Update(0.5f);
            // The leftover half second is cleared with the data, so the next 0.5 does not complete
            // a tick, and the loaded flag stays false after UpdateCoolDown.
            CoolDownData.ClearData();
            CoolDownData.UpdateCoolDown(new CoolDownInfo { m_nType = 6, m_nDuration = 7 });
            CoolDownData.Update(0.5f);
            Assert.Equal(7, CoolDownData.GetCoolDownTime(6));
            Assert.False(CoolDownData.IsCoolDownDataLoaded);
        }
        #endregion
    }
}
