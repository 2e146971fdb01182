/*
 * Checks three UI pieces by building them directly. TestItem, TestItemMgr and TestItemCtrl are
 * minimal implementations of the overlapped grid's item, item manager and controller bases. They
 * record the data each item receives and the page last reported, so the paging test can see which
 * cell holds which rows. The exit box test instantiates the GameExitControl prefab and drives its
 * static Show methods, and the transform item test sets a static main player that it clears at the
 * end.
 */
using System.Collections.Generic;
using System.Reflection;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network.Player;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Keeps what InitItem receives and drops it in DestroyItem, so a recycled cell's items read
    /// null.
    /// </summary>
    class TestItem : OverlappedItemBase
    {
        public object m_Data;

        public override void InitItem(object data)
        {
            m_Data = data;
        }

        public override void RefreshItem()
        {
        }

        public override void DestroyItem()
        {
            m_Data = null;
        }
    }

    class TestItemMgr : OverlappedGridItemMgrBase
    {
        public List<TestItem> m_Items = new List<TestItem>();

        public override void CreateItems(int itemCount, IOvrelappedItemCtrl itemCtrl)
        {
            // Makes itemCount children under the cell, one TestItem each, in index order; the
            // paging test asks for 4.
            for (int i = 0; i < itemCount; ++i)
            {
                GameObject go = new GameObject("Item" + i);
                go.transform.parent = transform;
                m_Items.Add(go.AddComponent<TestItem>());
            }
        }

        public override OverlappedItemBase GetItem(int index)
        {
            // An index at or beyond the created count throws from the list.
            return m_Items[index];
        }
    }

    class TestItemCtrl : IOvrelappedItemCtrl
    {
        /// <summary>
        /// Stays -1 until OnUpdatePage first reports; pages arrive zero-based, so the second page
        /// reports 1.
        /// </summary>
        public int m_Page = -1;

        public override void OnUpdatePage(int curPage, int totalPage)
        {
            m_Page = curPage;
        }
    }

    public class UITests
    {

        static void Click(GameObject root, string path)
        {
            root.transform.Find(path).gameObject.SendMessage("OnClick");
        }

        [Fact]
        public void ExitBoxShowsItsTextAndCallsTheChosenAnswer()
        {
            GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/GameExitControl"));
            // One frame lets the new box start up before the static Show calls reach it.
            EngineLoop.Step(0.02f);
            List<string> answers = new List<string>();

            GameExitControl.ShowYesNoBox("Quit?", () => answers.Add("yes"), () => answers.Add("no"));
            Assert.Equal("Quit?", box.transform.Find("Box/Tips").GetComponent<UILabel>().text);
            Assert.True(box.transform.Find("Box/YesNoBtns").gameObject.activeSelf);
            Assert.False(box.transform.Find("Box/YesBtns").gameObject.activeSelf);
            // No runs only the no callback and hides the Box.
            Click(box, "Box/YesNoBtns/No");
            Assert.Equal(new[] { "no" }, answers);
            Assert.False(box.transform.Find("Box").gameObject.activeSelf);

            GameExitControl.ShowYesBox("Lost", () => answers.Add("ok"));
            // Of these two taps, exactly one answer is recorded, ok.
            Click(box, "Box/YesBtns/Cancel");
            Click(box, "Box/YesNoBtns/Yes");
            Assert.Equal(new[] { "no", "ok" }, answers);
            Object.Destroy(box);
        }

        [Fact]
        public void OverlappedGridPagesThroughItsCellsAndRecyclesThem()
        {
            GameObject root = new GameObject("Grid");
            UIOverlappedGrid grid = root.AddComponent<UIOverlappedGrid>();
            OverlappedGrid wrapper = root.AddComponent<OverlappedGrid>();
            TestItemCtrl ctrl = root.AddComponent<TestItemCtrl>();
            UILabel page = new GameObject("Page").AddComponent<UILabel>();
            GameObject next = new GameObject("Next");
            Fields.Set(wrapper, "m_OverlappedGrid", grid);
            Fields.Set(wrapper, "m_ItemCtrl", ctrl);
            Fields.Set(wrapper, "mLabelPage", page);
            Fields.Set(wrapper, "m_ArrowNext", next);
            List<TestItemMgr> mgrs = new List<TestItemMgr>();
            for (int i = 0; i < 2; ++i)
            {
                GameObject cellObj = new GameObject("Cell" + i);
                cellObj.transform.parent = root.transform;
                UIOverlappedCellImp cell = cellObj.AddComponent<UIOverlappedCellImp>();
                TestItemMgr mgr = cellObj.AddComponent<TestItemMgr>();
                Fields.Set(cell, "m_ItemCount", 4);
                Fields.Set(cell, "m_ItemMgr", mgr);
                mgrs.Add(mgr);
            }

            // Ten rows in cells of four items make 3 pages: 4 + 4 + 2.
            wrapper.RefreshGrid(new List<object> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            // Two frames pass before the page label shows 1/3.
            EngineLoop.Step(0.02f);
            EngineLoop.Step(0.02f);
            Assert.Equal("1/3", page.text);
            Assert.Equal(new object[] { 0, 1, 2, 3 }, mgrs[0].m_Items.ConvertAll(item => item.m_Data));

            wrapper.gameObject.SendMessage("OnClickNext");
            // Twenty 0.02 s steps, 0.4 s in all, let the page change finish.
            for (int i = 0; i < 20; ++i)
            {
                EngineLoop.Step(0.02f);
            }
            Assert.Equal("2/3", page.text);
            Assert.Equal(1, ctrl.m_Page);
            // Moving to page 2 hides cell 0 and clears its items, and cell 1 then holds rows 4 to
            // 7.
            Assert.False(mgrs[0].gameObject.activeSelf);
            Assert.All(mgrs[0].m_Items, item => Assert.Null(item.m_Data));
            Assert.Equal(new object[] { 4, 5, 6, 7 }, mgrs[1].m_Items.ConvertAll(item => item.m_Data));

            wrapper.gameObject.SendMessage("OnClickNext");
            for (int i = 0; i < 20; ++i)
            {
                EngineLoop.Step(0.02f);
            }
            Assert.Equal("3/3", page.text);
            Assert.False(next.activeSelf);
            // Page 3 reuses cell 0 for rows 8 and 9; its two unused items get null and are hidden,
            // and the Next arrow hides on the last page.
            Assert.Equal(new object[] { 8, 9, null, null }, mgrs[0].m_Items.ConvertAll(item => item.m_Data));
            Assert.False(mgrs[0].m_Items[2].gameObject.activeSelf);
            Object.Destroy(root);
        }

        [Fact]
        public void TransformItemShowsOwnedAndCurrentTransforms()
        {
            // The main player owns transform 7 and has it as the current one.
            CommonLogicData.MainPlayer = new GameObject("me").AddComponent<PlayerBase>();
            CommonLogicData.MainPlayer.RoleAttr = new PlayerAttr { ClothEffectTransformID = 7 };
            CommonLogicData.MainPlayer.RoleAttr.m_DicClothEffectSuit[7] = new PlayerClothEffectSuit();
            UITransformItemBasicState item = new GameObject("item").AddComponent<UITransformItemBasicState>();
            UILabel name = new GameObject("name").AddComponent<UILabel>();
            UILabel condition = new GameObject("condition").AddComponent<UILabel>();
            GameObject normal = new GameObject("normal");
            GameObject locked = new GameObject("lock");
            GameObject current = new GameObject("current");
            Fields.Set(item, "m_Icon", new GameObject("icon").AddComponent<UIIcon>());
            Fields.Set(item, "m_SealIcon", new GameObject("seal").AddComponent<UIIcon>());
            Fields.Set(item, "m_LabelName", name);
            Fields.Set(item, "m_LabelNameCondtion", condition);
            Fields.Set(item, "m_Normal", normal);
            Fields.Set(item, "m_LockSign", locked);
            Fields.Set(item, "m_CurTransform", current);

            // ID 7 is both owned and current, so normal and current show with full alpha.
            item.InitUI(new TransformUIInfo { ClothEffectTransformID = 7, TransformName = "Swan" });
            Assert.Equal("Swan", name.text);
            Assert.True(normal.activeSelf && current.activeSelf && !locked.activeSelf);
            Assert.Equal(1f, item.AlphaValue);

            // ID 8 is not owned: its name goes to the condition label, the lock shows and alpha
            // drops to 0.4.
            item.InitUI(new TransformUIInfo { ClothEffectTransformID = 8, TransformName = "Fox" });
            Assert.Equal("Fox", condition.text);
            Assert.True(!normal.activeSelf && !current.activeSelf && locked.activeSelf);
            Assert.Equal(0.4f, item.AlphaValue);
            // MainPlayer is static, so it is cleared for the tests that run after.
            CommonLogicData.MainPlayer = null;
        }
    }
}
