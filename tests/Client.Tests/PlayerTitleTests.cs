/*
 * Builds a PlayerTitle from the shared CommonUI template, attaches it to a bare player, and checks
 * the texts, colours, icons and layout its setters produce. The constructor repeats the game's
 * start-up order so the template can be instantiated, then steps one frame so the title finishes
 * setting up before each test. Each test calls setters, sometimes steps a frame, and then looks up
 * children by path to read labels, sprites, whether they are active, and local positions.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Role;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class PlayerTitleTests
    {
        PlayerTitle m_Title;

        public PlayerTitleTests()
        {
            // As the game starts: the UI font, the coroutine host and the shared UI templates.
            GlobalValue.s_UIFont = new GameObject("Font").AddComponent<UIFont>();
            MainCoroutine.InitMainCoroutine();
            UnityEngine.Object.Instantiate(Resources.Load("UI/CommonUI"));
            PlayerBase player = new GameObject("Player").AddComponent<PlayerBase>();
            player.RoleAttr = new PlayerAttr();
            m_Title = (PlayerTitle)UnityEngine.Object.Instantiate(CommonUI.PlayerTitle);
            m_Title.transform.parent = player.transform;
            m_Title.OwnPlayer = player;
            // One frame lets the title's own start-up run before a test calls any setter.
            EngineLoop.Step(0.02f);
        }

        Transform Find(string path)
        {
            return m_Title.transform.Find(path);
        }

        [Fact]
        public void TitleFromTheSharedTemplateShowsNameDanceGroupVipAndWeddingRole()
        {
            m_Title.SetPlayerName("Lily", true);
            m_Title.SetDanceGroup("Stars", 2, 4, 1);
            m_Title.SetVIPIcon(true, 3);
            m_Title.SetWeddingPlayerType(2, "Lily");
            EngineLoop.Step(0.02f);

            UILabel name = Find("RoleName/Name").GetComponent<UILabel>();
            UILabel group = Find("DanceGroup/Name").GetComponent<UILabel>();
            // Wedding type 2 puts "Bride" before the name, and with the flag set to true the name
            // is drawn in yellow.
            Assert.Equal("Bride Lily", name.text);
            Assert.Same(GlobalValue.s_UIFont, name.font);
            Assert.Equal(Color.yellow, name.color);
            Assert.Equal("Stars", group.text);
            Assert.Equal(Color.yellow, group.color);
            Assert.True(Find("DanceGroup").gameObject.activeSelf);
            // The rank argument 2 picks sprite wt_2, and the VIP level 3 picks vip_3.
            Assert.Equal("wt_2", Find("DanceGroup/Pos/Sprite").GetComponent<UISprite>().spriteName);
            Assert.True(Find("DanceGroup/Pos").gameObject.activeSelf);
            Assert.Equal("vip_3", Find("RoleName/VIP/Sprite").GetComponent<UISprite>().spriteName);
            Assert.True(Find("RoleName/VIP").gameObject.activeSelf);
            // The badge art is missing: the badge stays blank.
            Assert.Null(Find("DanceGroup/Badge/Texture").GetComponent<UITexture>().mainTexture);

            // Rank right of the group name and badge left of it; the name row above the group;
            // the VIP icon follows the name's last text ("Bride Lily", 10 wide).
            Assert.Equal(2.5f, Find("DanceGroup/Pos").localPosition.x, 3);
            Assert.Equal(-2.5f, Find("DanceGroup/Badge").localPosition.x, 3);
            // With a group shown, the name row sits at 1.05 and the medals 0.16 above it, at 1.21.
            Assert.Equal(1.05f, Find("RoleName").localPosition.y, 3);
            Assert.Equal(1.21f, Find("Medals").localPosition.y, 3);
            Assert.Equal(5f, Find("RoleName/VIP").localPosition.x, 3);
        }

        [Fact]
        public void WeddingRoleRankVipAndGroupBranches()
        {
            m_Title.SetPlayerName("Lily", false);
            Assert.Equal(Color.white, Find("RoleName/Name").GetComponent<UILabel>().color);
            m_Title.SetWeddingPlayerType(5, "Lily");
            // Type 5 gives "Bridesmaid", while types 0 and 6 leave the plain name.
            Assert.Equal("Bridesmaid Lily", Find("RoleName/Name").GetComponent<UILabel>().text);
            foreach (byte type in new byte[] { 0, 6 })
            {
                m_Title.SetWeddingPlayerType(type, "Lily");
                Assert.Equal("Lily", Find("RoleName/Name").GetComponent<UILabel>().text);
            }

            // With these arguments the rank icon is hidden, yet ChangeDanceGroupPos(0) still sets
            // its sprite to wt_0.
            m_Title.SetDanceGroup("Stars", 5, 0, 0);
            Assert.False(Find("DanceGroup/Pos").gameObject.activeSelf);
            m_Title.ChangeDanceGroupPos(0);
            Assert.Equal("wt_0", Find("DanceGroup/Pos/Sprite").GetComponent<UISprite>().spriteName);
            m_Title.RemoveDanceGroup();
            Assert.False(Find("DanceGroup").gameObject.activeSelf);
            // Without a group the name row drops to 0 and the medals to 0.16, which keeps the same
            // 0.16 gap as with a group.
            Assert.Equal(0f, Find("RoleName").localPosition.y, 3);
            Assert.Equal(0.16f, Find("Medals").localPosition.y, 3);

            m_Title.SetVIPIcon(true, 2);
            // Turning VIP off after turning it on hides the icon again.
            m_Title.SetVIPIcon(false, 2);
            Assert.False(Find("RoleName/VIP").gameObject.activeSelf);

            // A ring id with no ring effect leaves the ring area shown but empty.
            StartAndStep(m_Title.LoadWeddingRingAsync(7));
            Assert.True(Find("RoleName/Ring").gameObject.activeSelf);
            Assert.Equal(0, Find("RoleName/Ring/Anchor").childCount);
        }

        [Fact]
        public void MedalsFollowTheEquipOrderReuseTheirIconsAndCentreOnTheTitle()
        {
            // Three entries give two icons; the second sits 0.2 right of the first, and the row
            // shifts left by half that span, -0.1, to centre on the title.
            m_Title.SetMedalIcon(new Dictionary<byte, string> { { 3, "medal_c" }, { 1, "medal_a" }, { 9, "medal_x" } });
            EngineLoop.Step(0.02f);
            MedalGlodIcon[] icons = Find("Medals").GetComponentsInChildren<MedalGlodIcon>(true);
            Assert.Equal(2, icons.Length);
            Assert.Equal(0.2f, icons[1].transform.localPosition.x, 3);
            Assert.Equal(-0.1f, Find("Medals").localPosition.x, 3);

            // A second call with one medal reuses the two icons already made: the first is shown,
            // the spare is hidden, and the row recentres at 0.
            m_Title.StartCreateMedalIcon(new Dictionary<byte, string> { { 2, "medal_b" } });
            icons = Find("Medals").GetComponentsInChildren<MedalGlodIcon>(true);
            Assert.Equal(2, icons.Length);
            Assert.True(icons[0].gameObject.activeSelf);
            Assert.False(icons[1].gameObject.activeSelf);
            Assert.Equal(0f, Find("Medals").localPosition.x, 3);

            m_Title.EnableMedalIcons(false);
            Assert.False(Find("Medals").gameObject.activeSelf);
            m_Title.UnloadPlayerTitleEffect();
            // Unloading destroys the icons rather than only hiding them.
            Assert.Empty(Find("Medals").GetComponentsInChildren<MedalGlodIcon>(true));
        }

        [Fact]
        public void ExperiencePopsUpInGreenOneNameHeightAboveTheNameRow()
        {
            m_Title.SetDanceGroup("Stars", 1, 0, 0);
            m_Title.AddExpEffect(50);
            UILabel popup = Find("HUDText").GetComponentsInChildren<UILabel>()[0];
            Assert.Equal("+50exp", popup.text);
            Assert.Equal(Color.green, popup.color);
            // 2.05 is the name row's 1.05 with a group shown, plus one name height of 1.
            Assert.Equal(2.05f, Find("HUDText").localPosition.y, 3);
        }

        void StartAndStep(System.Collections.IEnumerator routine)
        {
            // Starts the routine on the title and steps one frame before the caller checks its
            // effect.
            m_Title.StartCoroutine(routine);
            EngineLoop.Step(0.02f);
        }
    }
}
