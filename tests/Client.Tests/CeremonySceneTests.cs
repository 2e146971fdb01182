/*
 * Drives two scene behaviours on their own. Each test builds an inactive root, writes the
 * behaviour's private references with Fields.Set, and only then activates the root. This way
 * whatever runs on activation sees wired fields, not nulls. The ceremony test checks rookie
 * display order, the music, the camera and the UI teardown. The wedding test checks that stands
 * are hidden, that names reach the name state machine, and that the end message is passed on.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Counts OnWeddingEndEvent messages so the wedding test can check that the end notice reaches
    /// another component on the same object exactly once.
    /// </summary>
    class WeddingEndReceiver : MonoBehaviour
    {
        public int m_nEnded;

        void OnWeddingEndEvent()
        {
            ++m_nEnded;
        }
    }

    public class CeremonySceneTests
    {
        /// <summary>
        /// Transform is special-cased because every GameObject already has one and AddComponent
        /// cannot add a second; any other type is added fresh to the new child.
        /// </summary>
        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
        }

        [Fact]
        public void CeremonyShowsItsRookiesInOrderAndLoopsItsMusicUntilStopped()
        {
            GameObject root = new GameObject("CeremonyScene");
            // Kept inactive until every field below is set, so activation-time logic never runs
            // against unset references.
            root.SetActive(false);
            CeremonySceneBehaviour scene = root.AddComponent<CeremonySceneBehaviour>();
            Transform[] rookies = { Child<Transform>(root, "R1"), Child<Transform>(root, "R2"), Child<Transform>(root, "R3") };
            PlayMakerFSM fsm = Child<PlayMakerFSM>(root, "Ctrl");
            AudioSource audio = Child<AudioSource>(root, "Audio");
            GameObject ui = new GameObject("UI");
            CSceneCamera sceneCamera = Child<CSceneCamera>(root, "Camera");
            Fields.Set(sceneCamera, "m_TargetCamera", sceneCamera.gameObject.AddComponent<Camera>());
            Fields.Set(scene, "m_TransRookies", rookies);
            Fields.Set(scene, "m_FsmCeremonyCtrl", fsm);
            Fields.Set(scene, "m_AudioSource", audio);
            Fields.Set(scene, "m_GoUIRoot", ui);
            Fields.Set(scene, "m_SceneCamera", sceneCamera);
            root.SetActive(true);

            // Indices 2 and 3 are handed out first; once they are used up, the third
            // GetRookieIndex call writes 0. Each call also sends ShowRookie, after the single
            // Testing event from the start.
            scene.StartCeremony(new List<int> { 2, 3 });
            EngineLoop.Step(0.02f);
            Assert.True(audio.isPlaying);
            List<int> shown = new List<int>();
            for (int i = 0; i < 3; ++i)
            {
                root.SendMessage("GetRookieIndex");
                shown.Add(fsm.FsmVariables.GetFsmInt("Index").Value);
            }
            Assert.Equal(new List<int> { 2, 3, 0 }, shown);
            Assert.Equal(new List<string> { "Testing", "ShowRookie", "ShowRookie", "ShowRookie" }, fsm.m_SentEvents);
            // Rookie indices are 1-based: index 2 maps to rookies[1], while 0 and 4 (past the
            // three transforms) return null.
            Assert.Same(rookies[1], scene.GetRookieTransByIndex(2));
            Assert.Null(scene.GetRookieTransByIndex(0));
            Assert.Null(scene.GetRookieTransByIndex(4));

            scene.ShowPlayerTitle();
            // ShowPlayerTitle rewrites the target camera's culling mask; the test pins the exact
            // resulting value.
            Assert.Equal(1049345, sceneCamera.TargetCamera.cullingMask);
            scene.StopCeremony();
            // One frame is stepped so the stop has taken effect before the audio and UI are
            // checked.
            EngineLoop.Step(0.02f);
            Assert.False(audio.isPlaying);
            Assert.False(ui.activeSelf);
            Object.Destroy(root);
            Object.Destroy(ui);
        }

        [Fact]
        public void WeddingHidesItsStandsNamesTheCoupleAndEndsOnItsStateMachinesCall()
        {
            GameObject root = new GameObject("WeddingScene");
            root.SetActive(false);
            WeddingSceneBehaviour scene = root.AddComponent<WeddingSceneBehaviour>();
            WeddingEndReceiver receiver = root.AddComponent<WeddingEndReceiver>();
            Transform groom = Child<Transform>(root, "Groom");
            Transform guest = Child<Transform>(root, "Guest");
            PlayMakerFSM ctrl = Child<PlayMakerFSM>(root, "Ctrl");
            PlayMakerFSM names = Child<PlayMakerFSM>(root, "Names");
            AudioSource audio = Child<AudioSource>(root, "Audio");
            Fields.Set(scene, "m_StandGroomPlayer", groom);
            // The null entry checks that a missing audience stand is tolerated when the root
            // activates.
            Fields.Set(scene, "m_StandAudiencePlayer", new Transform[] { guest, null });
            Fields.Set(scene, "m_WeddingCtrlFSM", ctrl);
            Fields.Set(scene, "m_NameFSM", names);
            Fields.Set(scene, "m_AudioSource", audio);
            root.SetActive(true);

            // Both stands are already hidden by activation alone, before any wedding call.
            Assert.False(groom.gameObject.activeSelf);
            Assert.False(guest.gameObject.activeSelf);
            scene.SetNames("Tom", "Ann");
            scene.StartWedding();
            Assert.Equal("Tom", names.FsmVariables.GetFsmString("boyname").Value);
            Assert.Equal("Ann", names.FsmVariables.GetFsmString("girlname").Value);
            Assert.Equal(new List<string> { "test_wedding" }, ctrl.m_SentEvents);

            // One OnWeddingEnd message both disables the audio source and relays OnWeddingEndEvent
            // to the receiver, which counts it once.
            root.SendMessage("OnWeddingEnd");
            Assert.False(audio.enabled);
            Assert.Equal(1, receiver.m_nEnded);
            Object.Destroy(root);
        }
    }
}
