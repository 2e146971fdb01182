/*
 * Tests two animated behaviours on their own by building their GameObjects by hand and stepping
 * the engine at 0.1 s per frame. The merry-go-round tests build a scene that has a
 * CSceneBehaviour, a Carrousel event item with a 10 s clip and seats 3 and 4, then send
 * SetAmusementEvent with an elapsed duration and a music name. They check the clip time, the
 * invite-button event, the seats' button functions and the ride's AudioSource while
 * AmusementData.m_MeItemIndex moves the local player on and off a seat. The swing tests set
 * SwingAnimation_Control's private fields by reflection before activation and check play, stop and
 * the rest pose. Each test restores the static state it touches in a finally block.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Network.Amusement;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class SwingTests
    {
        /// <summary>
        /// Messenger event raised with the seat indexes and whether they are forbidden; the first
        /// test records every raise as "items:flag".
        /// </summary>
        const string InviteButtonEvent = "AMUSEMENT_CHANGE_DEVICE_INVITE_BUTTON";


        static GameObject Child(GameObject parent, string name)
        {
            // The child inherits the parent's active state, so children made under an inactive
            // root stay asleep until the root is activated.
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go;
        }

        static void Step(int frames)
        {
            for (int i = 0; i < frames; ++i)
            {
                // Each step advances the engine by 0.1 s, so Step(10) is one second of game time.
                EngineLoop.Step(0.1f);
            }
        }

        // The amusement scene as loaded: its behaviour at the root, the merry-go-round with a 10 s
        // ride clip and seats 3 and 4; then the room adds AmusementScene, as SwitchToAmusement does.
        static GameObject LoadScene()
        {
            GameObject root = new GameObject("Scene");
            // The root stays inactive while it is built, so Awake runs only at SetActive(true),
            // after the private fields are set.
            root.SetActive(false);
            root.AddComponent<CSceneBehaviour>();
            GameObject carrousel = Child(root, "Carrousel");
            // Fields.Set writes a private field; this ID marks the item as the merry-go-round that
            // SetAmusementEvent drives.
            Fields.Set(carrousel.AddComponent<SceneEventItem>(), "m_ID", SceneEventID.MerryGoRound);
            carrousel.AddComponent<Animation>().clip = new AnimationClip { name = "carrousel_run", length = 10 };
            // Only seats 3 and 4 are built, which is why the invite event lists them as "3,4".
            for (int index = 3; index <= 4; ++index)
            {
                GameObject seat = Child(carrousel, "Seat" + index);
                Fields.Set(seat.AddComponent<SceneItem>(), "m_ItemIndex", index);
                // OnClickItem is the seats' normal button function; while a ride runs, the tests
                // expect it swapped to OnForbiddenCarrousel.
                seat.AddComponent<UIButtonMessage>().functionName = "OnClickItem";
            }
            root.SetActive(true);
            root.AddComponent<AmusementScene>();
            return root;
        }

        static void SendEvent(float duration, string music)
        {
            AmusementEventParam param = new AmusementEventParam_MerryGoRound { m_Duration = duration, m_MusicName = music };
            // DontRequireReceiver keeps the send from reporting an error when no component handles
            // it.
            CSceneBehaviour.Current.SendMessage("SetAmusementEvent", param, SendMessageOptions.DontRequireReceiver);
        }

        static string[] ButtonFunctions(GameObject root)
        {
            // Collects each button's function name in hierarchy order, seat 3 then seat 4.
            List<string> names = new List<string>();
            foreach (UIButtonMessage button in root.GetComponentsInChildren<UIButtonMessage>())
            {
                names.Add(button.functionName);
            }
            return names.ToArray();
        }

        [Fact]
        public void MerryGoRoundRideLocksSeatsPlaysRiderMusicAndUnlocksAtItsEnd()
        {
            List<string> invites = new List<string>();
            Callback<List<int>, bool> onInvite = (items, forbidden) => invites.Add(string.Join(",", items) + ":" + forbidden);
            Messenger<List<int>, bool>.AddListener(InviteButtonEvent, onInvite);
            // The ride's music is looked up as <name>.ogg under Music in Resources.RootPath, so
            // the file is written where that lookup goes.
            string musicFile = Path.Combine(Resources.RootPath, "Music", "carrousel_song.ogg");
            Directory.CreateDirectory(Path.GetDirectoryName(musicFile));
            File.WriteAllText(musicFile, "ogg");
            // Puts the local player on seat 4, which is one of the ride's seats, so the ride's own
            // music applies to them.
            AmusementData.m_MeItemIndex = 4;
            MediaPlayerMgr.StartMusic();
            GameObject root = LoadScene();
            try
            {
                Step(1);
                // An elapsed time of 6 on a 10 s clip joins the ride with its clip already at 6 s,
                // leaving 4 s to run.
                SendEvent(6, "carrousel_song");

                Animation ride = root.transform.Find("Carrousel").GetComponent<Animation>();
                AudioSource audio = ride.GetComponent<AudioSource>();
                Assert.True(ride.isPlaying);
                Assert.Equal(6, ride["carrousel_run"].time);
                // One raise for seats 3 and 4 with forbidden true; buttons and the new AudioSource
                // follow from the same event.
                Assert.Equal(new[] { "3,4:True" }, invites.ToArray());
                Assert.Equal(new[] { "OnForbiddenCarrousel", "OnForbiddenCarrousel" }, ButtonFunctions(root));
                Assert.Equal(HideFlags.HideAndDontSave, audio.hideFlags);

                // Three 0.1 s steps give the rider's music time to load and start.
                Step(3);
                Assert.True(audio.isPlaying);
                Assert.Equal("carrousel_song", audio.clip.name);

                // The rest of the ride runs out.
                Step(45);
                // Step(45) is 4.5 s, past the 4 s left, so the end raises the event again with
                // false, restores OnClickItem, stops the music and drops its clip.
                Assert.False(ride.isPlaying);
                Assert.Equal(new[] { "3,4:True", "3,4:False" }, invites.ToArray());
                Assert.Equal(new[] { "OnClickItem", "OnClickItem" }, ButtonFunctions(root));
                Assert.False(audio.isPlaying);
                Assert.Null(audio.clip);
            }
            finally
            {
                // Messenger, AmusementData and the music folder are shared across tests, so they
                // are reset here even when an assertion fails.
                Messenger<List<int>, bool>.RemoveListener(InviteButtonEvent, onInvite);
                File.Delete(musicFile);
                AmusementData.m_MeItemIndex = 0;
                Object.Destroy(root);
            }
        }

        [Fact]
        public void MerryGoRoundMusicFollowsTheLocalPlayerAndLateOrMissingRidesAreSafe()
        {
            string musicFile = Path.Combine(Resources.RootPath, "Music", "carrousel_song.ogg");
            Directory.CreateDirectory(Path.GetDirectoryName(musicFile));
            File.WriteAllText(musicFile, "ogg");
            AmusementData.m_MeItemIndex = 0;
            MediaPlayerMgr.StartMusic();
            GameObject root = LoadScene();
            try
            {
                Animation ride = root.transform.Find("Carrousel").GetComponent<Animation>();
                AudioSource audio = ride.GetComponent<AudioSource>();

                // A ride whose elapsed time is past its clip is not joined.
                SendEvent(10, "carrousel_song");
                // An elapsed time of 10 equals the clip's 10 s length, so the ride does not start
                // and the seats stay clickable.
                Assert.False(ride.isPlaying);
                Assert.Equal(new[] { "OnClickItem", "OnClickItem" }, ButtonFunctions(root));

                // Off the ride, the scene music keeps playing; getting on starts the ride's own.
                SendEvent(1, "carrousel_song");
                Step(2);
                Assert.False(audio.isPlaying);
                // Taking seat 3 in the middle of the ride starts its music within three steps.
                AmusementData.m_MeItemIndex = 3;
                Step(3);
                Assert.True(audio.isPlaying);

                // Getting off releases the ride's music.
                AmusementData.m_MeItemIndex = 0;
                Step(1);
                Assert.False(audio.isPlaying);
                Assert.Null(audio.clip);
                // Step(100) is 10 s, enough for the 9 s ride to finish before the next event is
                // sent.
                Step(100);

                // Music that is not there: the ride runs silent and ends as usual.
                AmusementData.m_MeItemIndex = 4;
                // An elapsed time of 9 leaves 1 s; Step(3) is 0.3 s, so the ride still runs, and
                // the following Step(10) is 1 s, which ends it.
                SendEvent(9, "no_such_song");
                Step(3);
                Assert.True(ride.isPlaying);
                Assert.Null(audio.clip);
                Step(10);
                Assert.False(ride.isPlaying);
                Assert.Equal(new[] { "OnClickItem", "OnClickItem" }, ButtonFunctions(root));
            }
            finally
            {
                File.Delete(musicFile);
                AmusementData.m_MeItemIndex = 0;
                Object.Destroy(root);
            }
        }

        // A world button's swing as the world window drives it: the serialized fields bound
        // before Awake, as when the window loads.
        static SwingAnimation_Control LoadSwing(int swingType, bool withAffect, out GameObject affect)
        {
            GameObject go = new GameObject("WelfareBtn");
            // Kept inactive until the private fields below are set, so Awake sees them bound.
            go.SetActive(false);
            affect = Child(go, "Icon");
            // This is the rest pose that both play and stop are expected to restore.
            affect.transform.localPosition = new Vector3(1, 2, 0);
            GameObject tip = Child(go, "Tip");
            tip.SetActive(false);
            Animation animation = go.AddComponent<Animation>();
            // Both clips are 1 s loops; the swing type chooses which one plays.
            animation.AddClip(new AnimationClip { name = "a_fulidonghua", length = 1, wrapMode = WrapMode.Loop }, "a_fulidonghua");
            animation.AddClip(new AnimationClip { name = "a_huodongdonghua", length = 1, wrapMode = WrapMode.Loop }, "a_huodongdonghua");
            SwingAnimation_Control swing = go.AddComponent<SwingAnimation_Control>();
            // m_SwingType is a private enum, so the int is turned into that enum type, read by
            // reflection, before it is stored; type 0 plays a_fulidonghua and type 1 plays
            // a_huodongdonghua.
            Fields.Set(swing, "m_SwingType", System.Enum.ToObject(swing.GetType().GetField("m_SwingType", BindingFlags.Instance | BindingFlags.NonPublic).FieldType, swingType));
            // With withAffect false, m_AffectObject stays null, and the second test shows the
            // swing then plays nothing.
            Fields.Set(swing, "m_AffectObject", withAffect ? affect : null);
            Fields.Set(swing, "m_SwingAnimation", animation);
            Fields.Set(swing, "m_TipNumObject", tip);
            Fields.Set(swing, "m_TipNumLabel", tip.AddComponent<UILabel>());
            go.SetActive(true);
            return swing;
        }

        [Fact]
        public void SwingPlaysFromItsRestPoseShowsItsTipAndStopsBackAtRest()
        {
            GameObject icon;
            SwingAnimation_Control swing = LoadSwing(0, true, out icon);
            Animation animation = swing.GetComponent<Animation>();
            GameObject tip = swing.transform.Find("Tip").gameObject;
            try
            {
                swing.ShowTipLabel("3");
                swing.PlaySwingAni();
                Assert.True(tip.activeSelf);
                Assert.Equal("3", tip.GetComponent<UILabel>().text);
                Assert.True(animation.isPlaying);

                // The clip swings the icon; a second play while running only puts it back at rest.
                Step(5);
                // The icon is moved off its rest pose to show that a second play puts it back.
                icon.transform.localPosition = new Vector3(1.5f, 2, 0);
                swing.PlaySwingAni();
                Assert.Equal(new Vector3(1, 2, 0), icon.transform.localPosition);
                // Five 0.1 s steps put the 1 s loop past 0.4 s, so the second play did not rewind
                // the clip.
                Assert.True(animation["a_fulidonghua"].time > 0.4f);

                // Moved off rest again; stopping must restore the pose, and hiding must clear the
                // tip text and deactivate the tip.
                icon.transform.localPosition = new Vector3(0.5f, 2, 0);
                swing.HideTipLabel();
                swing.StopSwingAni();
                Assert.False(animation.isPlaying);
                Assert.Equal(new Vector3(1, 2, 0), icon.transform.localPosition);
                Assert.False(tip.activeSelf);
                Assert.Equal(string.Empty, tip.GetComponent<UILabel>().text);
            }
            finally
            {
                Object.Destroy(swing.gameObject);
            }
        }

        [Fact]
        public void SwingRightPlaysTheOtherClipAndAMissingAffectObjectPlaysNothing()
        {
            GameObject icon;
            SwingAnimation_Control right = LoadSwing(1, true, out icon);
            SwingAnimation_Control broken = LoadSwing(0, false, out icon);
            try
            {
                right.PlaySwingAni();
                Step(2);
                // Swing type 1 advances a_huodongdonghua while a_fulidonghua stays at 0.
                Assert.True(right.GetComponent<Animation>()["a_huodongdonghua"].time > 0.1f);
                Assert.Equal(0, right.GetComponent<Animation>()["a_fulidonghua"].time);

                broken.PlaySwingAni();
                Assert.False(broken.GetComponent<Animation>().isPlaying);
                // Stopping a swing that never played is expected to return without throwing.
                broken.StopSwingAni();
            }
            finally
            {
                Object.Destroy(right.gameObject);
                Object.Destroy(broken.gameObject);
            }
        }
    }
}
