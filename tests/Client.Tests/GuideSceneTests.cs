/*
 * Tests for the guide, lantern and novice teaching scenes, built entirely in code. Scene roots are
 * created inactive, and their private fields are set through Fields.Set before SetActive(true)
 * wakes the components. Root objects are tracked in m_Made, and the global main and NPC players
 * are cleared around each test. Engine time advances in fixed 0.05 s steps. NoviceTarget stands in
 * for the teaching's target object and records the messages sent to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Role;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Client.Tests
{
    /// <summary>
    /// Receives the novice teaching's callbacks, as the teaching's target object does.
    /// </summary>
    public class NoviceTarget : MonoBehaviour
    {
        /// <summary>
        /// -1 means OnSelectStyle was never received.
        /// </summary>
        public int m_Style = -1;
        public bool m_bWelcomeEnd;

        /// <summary>
        /// Reached by SendMessage with this exact method name. The int is the style index the
        /// teaching forwards.
        /// </summary>
        void OnSelectStyle(int index)
        {
            m_Style = index;
        }

        /// <summary>
        /// Reached by SendMessage with this exact method name, spelling included.
        /// </summary>
        void OnWelcomEndEvent()
        {
            m_bWelcomeEnd = true;
        }
    }

    public class GuideSceneTests : IDisposable
    {
        List<GameObject> m_Made = new List<GameObject>();

        /// <summary>
        /// xUnit makes a new instance for every test, so this resets the shared players and novice
        /// data before each one.
        /// </summary>
        public GuideSceneTests()
        {
            CommonLogicData.MainPlayer = null;
            CommonLogicData.NpcPlayer = null;
            NoviceTeachData.DestroyData();
        }

        /// <summary>
        /// Runs after each test. Child objects go with their roots, so only the roots in m_Made
        /// need destroying.
        /// </summary>
        public void Dispose()
        {
            foreach (GameObject go in m_Made)
            {
                Object.Destroy(go);
            }
            CommonLogicData.MainPlayer = null;
            CommonLogicData.NpcPlayer = null;
        }

        GameObject Make(string name, GameObject parent)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.parent = parent.transform;
            }
            else
            {
                // Only parentless objects are tracked; children are not.
                m_Made.Add(go);
            }
            return go;
        }

        // A scene object whose scripts wake only when ShowScene is called, after their fields are set.
        GameObject Scene(string name)
        {
            GameObject scene = Make(name, null);
            // Inactive before the component is added, so Unity defers its Awake until the caller
            // activates the object.
            scene.SetActive(false);
            scene.AddComponent<CSceneBehaviour>();
            return scene;
        }

        PlayerBase Player(string name, bool isBoy)
        {
            PlayerBase player = Make(name, null).AddComponent<PlayerBase>();
            player.RoleAttr = new PlayerAttr { RoleName = name, IsBoy = isBoy };
            // Only the first step of the returned enumerator is run, which the tests rely on to
            // give the player its pivot and body.
            player.CreatePhysics(true, PhysicsType.Player, 0).MoveNext();
            return player;
        }


        /// <summary>
        /// A fixed 0.05 s per step, so 12 steps cover 0.6 s of engine time.
        /// </summary>
        static void Steps(int count)
        {
            for (int i = 0; i < count; ++i)
            {
                EngineLoop.Step(0.05f);
            }
        }

        /// <summary>
        /// The duet layout's Left stand is at (1,0,5) and its Right stand at (3,2,5). effectCount
        /// effects are listed in the scene's m_DanceEffect. All fields are set before activation.
        /// </summary>
        GameObject GuideStage(int effectCount, out PlayMakerFSM[] effects)
        {
            GameObject scene = Scene("GuideStage");
            Make("Camera", scene).AddComponent<GyroRotate>();
            IStandPlayerPosition solo = Make("Solo", scene).AddComponent<IStandPlayerPosition>();
            IStandPlayerPosition duet = Make("Duet", scene).AddComponent<IStandPlayerPosition>();
            GameObject left = Make("Left", duet.gameObject);
            left.transform.position = new Vector3(1, 0, 5);
            GameObject right = Make("Right", duet.gameObject);
            right.transform.position = new Vector3(3, 2, 5);
            // Order matters: the test expects the teacher on the first transform and the player on
            // the second.
            Fields.Set(duet, "m_PlayerPosition", new Transform[] { left.transform, right.transform });
            effects = new PlayMakerFSM[effectCount];
            for (int i = 0; i < effectCount; ++i)
            {
                effects[i] = Make("Effect" + i, scene).AddComponent<PlayMakerFSM>();
            }
            CSceneBehaviour behaviour = scene.GetComponent<CSceneBehaviour>();
            Fields.Set(behaviour, "m_StandPlayerPosition", new IStandPlayerPosition[] { solo, duet });
            Fields.Set(behaviour, "m_DanceEffect", effects);
            scene.SetActive(true);
            return scene;
        }

        [Fact]
        public void GuideSceneStandsTeacherAndPlayerOnTheDuetLayoutWithTheirEffects()
        {
            PlayMakerFSM[] effects;
            GameObject scene = GuideStage(2, out effects);
            scene.AddComponent<GuideScene>();
            // Checked before any step, so the vsync count must be set as the component wakes.
            Assert.Equal(CommonDef.GAMESETTING_PLAY_VSYNC, QualitySettings.vSyncCount);
            Steps(1);
            // One step is enough for the scene to turn the camera's gyro off.
            Assert.False(scene.GetComponentsInChildren<GyroRotate>()[0].enabled);

            PlayerBase npc = Player("Teacher", false);
            PlayerBase main = Player("Lily", false);
            CommonLogicData.NpcPlayer = npc;
            CommonLogicData.MainPlayer = main;
            scene.SendMessage("PlayerEnterScene", true);

            // The teacher takes Left exactly. The player takes Right's x and y, (3,2), with z set
            // to -1 instead of 5.
            Assert.Equal(new Vector3(1, 0, 5), npc.transform.position);
            Assert.Equal(new Vector3(3, 2, -1), main.transform.position);
            Assert.Equal(PlayerStyleType.Guide, npc.CurrentStyle);
            Assert.Equal(PlayerStyleType.Guide, main.CurrentStyle);
            // Effect i follows player i: it is parented to that player's PivotLookCamera with a
            // zero local position.
            Assert.Same(npc.RolePivot.PivotLookCamera, effects[0].transform.parent);
            Assert.Same(main.RolePivot.PivotLookCamera, effects[1].transform.parent);
            Assert.Equal(Vector3.zero, effects[1].transform.localPosition);

            Object.Destroy(scene);
            // Destroying the scene is expected to detach the effects from the players at once.
            Assert.Null(effects[0].transform.parent);
            Assert.Null(effects[1].transform.parent);
        }

        [Fact]
        public void GuideSceneWithoutTeacherPlacesOnlyThePlayerAndSkipsMissingEffects()
        {
            PlayMakerFSM[] effects;
            GameObject scene = GuideStage(1, out effects);
            scene.AddComponent<GuideScene>();
            PlayerBase main = Player("Tom", true);
            CommonLogicData.MainPlayer = main;
            scene.SendMessage("PlayerEnterScene", true);

            // With no teacher, the player still gets the Right-based position (3,2,-1).
            Assert.Equal(new Vector3(3, 2, -1), main.transform.position);
            Assert.Equal(PlayerStyleType.Guide, main.CurrentStyle);
            // The single effect stays under the scene rather than moving to a player.
            Assert.Same(scene.transform, effects[0].transform.parent);
        }

        GameObject LanternStage(out LanternScene lantern, out PlayMakerFSM book)
        {
            GameObject scene = Scene("map_of_lantern");
            // The book FSM exists before activation. LanternScene is added to the already active
            // object, so it wakes immediately with the book in place.
            book = scene.AddComponent<PlayMakerFSM>();
            scene.SetActive(true);
            lantern = scene.AddComponent<LanternScene>();
            return scene;
        }

        UISprite FadingPart(LanternTweenAlphaType type)
        {
            GameObject part = Make(type.ToString(), null);
            part.SetActive(false);
            UISprite sprite = part.AddComponent<UISprite>();
            // The type is set while the part is inactive, so the control already has it when it
            // wakes.
            Fields.Set(part.AddComponent<LanternTweenAlphaControl>(), "m_TweenAlphaType", type);
            part.SetActive(true);
            return sprite;
        }

        [Fact]
        public void LanternFadesItsPartsTurnsOnePageAndFinishes()
        {
            LanternScene lantern;
            PlayMakerFSM book;
            GameObject scene = LanternStage(out lantern, out book);
            // The lantern scene uses the idle vsync setting, not the play setting checked in the
            // guide test.
            Assert.Equal(CommonDef.GAMESETTING_IDLE_VSYNC, QualitySettings.vSyncCount);
            PlayerBase main = Player("Lily", false);
            CommonLogicData.MainPlayer = main;
            scene.SendMessage("PlayerEnterScene", true);
            Assert.Equal(PlayerStyleType.World, main.CurrentStyle);

            UISprite picture = FadingPart(LanternTweenAlphaType.PictureUI);
            UISprite section = FadingPart(LanternTweenAlphaType.SectionUI);
            Steps(1);
            int finished = 0;
            // MainCoverUI has no part. The fade is still expected to finish within 12 steps, zero
            // both alphas and send "next" for NextPage.
            lantern.DoTweenAlphaFadeOut(new List<LanternTweenAlphaType> { LanternTweenAlphaType.PictureUI, LanternTweenAlphaType.SectionUI, LanternTweenAlphaType.MainCoverUI }, "NextPage", () => ++finished);
            Steps(12);
            Assert.Equal(0f, picture.color.a);
            Assert.Equal(0f, section.color.a);
            Assert.Equal(new List<string> { "next" }, book.m_SentEvents);

            // Sent twice, but the completion callback is expected to run only once.
            scene.SendMessage("FinishPlayAnimation");
            scene.SendMessage("FinishPlayAnimation");
            Assert.Equal(1, finished);
            // Restores the faded parts to full alpha.
            lantern.FinishTweenAlphaFadeOut();
            Assert.Equal(1f, picture.color.a);
            Assert.Equal(1f, section.color.a);

            // Expected path: the coroutine yields twice, "OpenBook" is sent, and after
            // PreviousPage arrives it sends "previous" and ends.
            IEnumerator open = lantern.OpenMagicBook();
            Assert.True(open.MoveNext());
            Assert.True(open.MoveNext());
            scene.SendMessage("PreviousPage");
            Assert.False(open.MoveNext());
            Assert.Equal(new List<string> { "next", "OpenBook", "previous" }, book.m_SentEvents);
        }

        [Fact]
        public void LanternRefusesBadControlsAndTurnsNoPageWithoutAFade()
        {
            LanternScene lantern;
            PlayMakerFSM book;
            GameObject scene = LanternStage(out lantern, out book);
            UISprite kept = FadingPart(LanternTweenAlphaType.PictureUI);
            UISprite duplicate = FadingPart(LanternTweenAlphaType.PictureUI);
            Steps(1);
            // Registration is refused for null, for a control whose type was never set, and for a
            // second control of a type already registered.
            Assert.False(lantern.RegisterTweenAlphaControl(null));
            Assert.False(lantern.RegisterTweenAlphaControl(Make("Unset", null).AddComponent<LanternTweenAlphaControl>()));
            Assert.False(lantern.RegisterTweenAlphaControl(duplicate.GetComponent<LanternTweenAlphaControl>()));
            Object.Destroy(duplicate.gameObject);

            int finished = 0;
            // SectionList has no registered part, so no page turn is expected. NextPage then sends
            // no "next", and one FinishPlayAnimation brings finished to 1.
            lantern.DoTweenAlphaFadeOut(new List<LanternTweenAlphaType> { LanternTweenAlphaType.SectionList }, "NextPage", () => ++finished);
            Steps(12);
            lantern.OpenMagicBook(() => ++finished);
            scene.SendMessage("NextPage");
            Assert.Equal(new List<string> { "OpenBook" }, book.m_SentEvents);
            scene.SendMessage("FinishPlayAnimation");
            Assert.Equal(1, finished);

            // A null callback is accepted. The PreviousPage fade zeroes the kept part and sends
            // "previous".
            lantern.DoTweenAlphaFadeOut(new List<LanternTweenAlphaType> { LanternTweenAlphaType.PictureUI }, "PreviousPage", null);
            Steps(12);
            Assert.Equal(0f, kept.color.a);
            Assert.Equal(new List<string> { "OpenBook", "previous" }, book.m_SentEvents);

            PlayerBase main = Player("Tom", true);
            CommonLogicData.MainPlayer = main;
            // Entering with false leaves the player's style at None.
            scene.SendMessage("PlayerEnterScene", false);
            Assert.Equal(PlayerStyleType.None, main.CurrentStyle);
        }

        /// <summary>
        /// The last m_ArrayStyle entry is null on purpose, and both stands are expected to start
        /// inactive. PlayerEnterScene is then run for 10 steps before the tests inspect the scene.
        /// </summary>
        NoviceTeachSceneBehaviour NoviceStage(out NoviceTeachScene novice, out NoviceTarget target)
        {
            GameObject scene = Scene("novice");
            NoviceTeachSceneBehaviour behaviour = scene.AddComponent<NoviceTeachSceneBehaviour>();
            scene.AddComponent<AudioSource>();
            novice = scene.AddComponent<NoviceTeachScene>();
            GameObject ui = Make("UI", scene);
            Make("Subtitle", ui).AddComponent<UILabel>();
            target = Make("Target", null).AddComponent<NoviceTarget>();
            Fields.Set(behaviour, "m_StandMainPlayer", Make("StandMain", scene).transform);
            Fields.Set(behaviour, "m_StandNpcPlayer", new Transform[] { Make("StandNpc", scene).transform });
            Fields.Set(behaviour, "m_NoviceTeachCtrlFSM", Make("Ctrl", scene).AddComponent<PlayMakerFSM>());
            Fields.Set(behaviour, "m_NameFSM", Make("Name", scene).AddComponent<PlayMakerFSM>());
            Fields.Set(behaviour, "m_UIroot", ui);
            Fields.Set(behaviour, "m_Target", target.gameObject);
            Fields.Set(behaviour, "m_BoyStyleTexNamePrefix", "B_");
            Fields.Set(behaviour, "m_GirlStyleTexNamePrefix", "G_");
            Fields.Set(behaviour, "m_ArrayStyle", new NoviceUITexture[] { new NoviceUITexture { m_UITexture = Make("Style", ui).AddComponent<UITexture>(), m_strTexName = "Step1" }, null });
            scene.SetActive(true);
            Assert.False(behaviour.StandMainPlayer.gameObject.activeSelf);
            Assert.False(behaviour.StandNpcPlayer[0].gameObject.activeSelf);
            novice.StartCoroutine(novice.PlayerEnterScene());
            Steps(10);
            return behaviour;
        }

        [Fact]
        public void NoviceTeachingDressesTheStandsSetsSubtitlesAndRunsItsCallbacks()
        {
            PlayerBase main = Player("Lily", false);
            CommonLogicData.MainPlayer = main;
            NoviceTeachScene novice;
            NoviceTarget target;
            NoviceTeachSceneBehaviour behaviour = NoviceStage(out novice, out target);

            // Starting the teaching sends "start_nt" to the control FSM.
            Assert.Equal(new List<string> { "start_nt" }, behaviour.NoviceTeachCtrlFsm.m_SentEvents);
            PlayerBase teacher = behaviour.StandNpcPlayer[0].GetComponent<PlayerBase>();
            // The NPC stand gets its own PlayerBase with a fixed teacher name and a built pivot.
            Assert.Equal("Xiao Yu", teacher.RoleAttr.RoleName);
            Assert.NotNull(teacher.RolePivot);
            // The main stand shares the main player's RoleAttr object itself, not a copy.
            Assert.Same(main.RoleAttr, behaviour.StandMainPlayer.GetComponent<PlayerBase>().RoleAttr);
            Assert.False(behaviour.StandMainPlayer.gameObject.activeSelf);
            // The real main player is hidden while the teaching runs.
            Assert.False(main.IsToShow);
            Assert.False(main.RoleBody.activeSelf);
            // isBoy is false because the player was made with isBoy false.
            Assert.False(behaviour.NoviceTeachCtrlFsm.FsmVariables.GetFsmBool("isBoy").Value);
            HutongGames.PlayMaker.FsmVariables names = behaviour.NameFSM.FsmVariables;
            // The name FSM's strings are filled with the teacher's and the player's names and the
            // two style answers.
            Assert.Equal("Hello, I am Xiao Yu, your dance teacher.", names.GetFsmString("txt1").Value);
            Assert.Equal("Well done, Lily! Now pick your style.", names.GetFsmString("txt3").Value);
            Assert.Equal("Sweet", names.GetFsmString("girl-q1").Value);
            Assert.Equal("Cool", names.GetFsmString("boy-q1").Value);

            // The chosen index is read from the FSM's StyleIndex and forwarded to the target's
            // OnSelectStyle.
            names.GetFsmInt("StyleIndex").Value = 2;
            novice.gameObject.SendMessage("OnSelectStyle");
            novice.gameObject.SendMessage("Onfinishnt");
            novice.gameObject.SendMessage("OnShowplayer");
            Assert.Equal(2, target.m_Style);
            Assert.True(target.m_bWelcomeEnd);
            Assert.True(behaviour.StandMainPlayer.gameObject.activeSelf);

            // After the try-on list is handled over a few steps, "finish_cloth" is expected as the
            // second event.
            novice.gameObject.SendMessage("MainPlayerTryOnCloth", new List<uint> { 101, 102 });
            Steps(3);
            Assert.Equal("finish_cloth", behaviour.NoviceTeachCtrlFsm.m_SentEvents[1]);

            // Stopping disables both FSMs and hides the UI. Destroying the scene then shows the
            // main player again.
            novice.StopNoviceTeach();
            Assert.False(behaviour.NameFSM.enabled);
            Assert.False(behaviour.NoviceTeachCtrlFsm.enabled);
            Assert.False(behaviour.UIObject.activeSelf);
            Object.Destroy(novice.gameObject);
            Assert.True(main.IsToShow);
            Assert.True(main.RoleBody.activeSelf);
        }

        [Fact]
        public void NoviceTeachingWithoutMainPlayerStillStartsAndLeavesThePlayerPartsAlone()
        {
            NoviceTeachScene novice;
            NoviceTarget target;
            NoviceTeachSceneBehaviour behaviour = NoviceStage(out novice, out target);

            Assert.Equal(new List<string> { "start_nt" }, behaviour.NoviceTeachCtrlFsm.m_SentEvents);
            // Without a main player, no PlayerBase goes on the main stand and the name texts stay
            // unset.
            Assert.Null(behaviour.StandMainPlayer.GetComponent<PlayerBase>());
            Assert.Null(behaviour.NameFSM.FsmVariables.GetFsmString("txt1").Value);
            novice.gameObject.SendMessage("MainPlayerTryOnCloth", new List<uint> { 101 });
            Steps(2);
            // The cloth step still reports "finish_cloth" with no player.
            Assert.Equal("finish_cloth", behaviour.NoviceTeachCtrlFsm.m_SentEvents[1]);

            // With no target, Onfinishnt is expected to reach nobody.
            behaviour.Target = null;
            novice.gameObject.SendMessage("Onfinishnt");
            Assert.False(target.m_bWelcomeEnd);
        }
    }
}
