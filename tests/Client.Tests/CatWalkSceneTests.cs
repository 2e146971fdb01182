/*
 * Exercises the catwalk show scene and the amusement scene behaviours against Unity objects built
 * by hand. SceneRecorder stands in for player and handler components and records the SendMessage
 * calls the scenes make, so tests can compare call lists. The catwalk tests fill every serialized
 * field of CatWalkSceneBehaviour by reflection and seed CatWalkBattleData statically. They
 * exchange requests and replies with a Loopback server and listen for Messenger events. CleanUp
 * has to end every test: it releases the scene, removes the listeners, clears item use states and
 * destroys every root object, because this state is static or lives in the scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Amusement;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Item;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    // Records the messages a scene sends to a player or to the behaviour handler.
    public class SceneRecorder : MonoBehaviour
    {
        /// <summary>
        /// Entries are appended in call order, and messages that carry data are recorded as
        /// name:value.
        /// </summary>
        public List<string> m_Calls = new List<string>();

        /// <summary>
        /// Private methods are still reached, because Unity's SendMessage finds methods by name.
        /// </summary>
        void PlayBehaviourAnimation(AmuseAniEventParam p) { m_Calls.Add(p.m_AniName + ":" + p.m_WrapMode); }
        void StopBehaviourAnimation() { m_Calls.Add("Stop"); }
        void HidePlayer() { m_Calls.Add("Hide"); }
        void ShowPlayer() { m_Calls.Add("Show"); }
        void RequestSyncMoveInfo() { m_Calls.Add("Sync"); }
        void PrepareUseAmusementItem(BehaviourUIType type) { m_Calls.Add("Prepare:" + type); }
        void FinishUseAmusementItem() { m_Calls.Add("Finish"); }
    }

    public class CatWalkSceneTests
    {
        /// <summary>
        /// Includes private fields and skips inherited ones, so only the fields the type itself
        /// declares are filled.
        /// </summary>
        const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        /// <summary>
        /// Only root objects are kept here; Unity destroys children together with their parent.
        /// </summary>
        List<GameObject> m_Objects = new List<GameObject>();
        CatWalkSceneBehaviour m_Refs;
        CCatWalkMatch m_Match;
        CSceneCamera m_Camera;
        Transform m_Dock;
        PlayerBase m_Me;
        PlayerBase m_Partner;
        /// <summary>
        /// Event names in the order they arrive; the delegates are kept so CleanUp can remove the
        /// same instances it added.
        /// </summary>
        List<string> m_Events = new List<string>();
        Dictionary<string, Callback> m_Listeners = new Dictionary<string, Callback>();


        /// <summary>
        /// Sums the absolute differences, so all three axes together must be within 0.001.
        /// </summary>
        static void Near(Vector3 e, Vector3 a)
        {
            Assert.True(Math.Abs(e.x - a.x) + Math.Abs(e.y - a.y) + Math.Abs(e.z - a.z) < 1e-3, e + " != " + a);
        }

        /// <summary>
        /// Objects with a parent are not tracked, since they go with their root.
        /// </summary>
        T Make<T>(string name, Transform parent = null) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            if (parent == null)
            {
                m_Objects.Add(go);
            }
            // A GameObject cannot hold a second Transform, so a Transform request returns the
            // existing one.
            return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
        }

        PlayerBase Player(uint roleID, bool isBoy, Vector3 position)
        {
            // A SceneRecorder comes first so that messages the scenes send to the player are
            // recorded.
            PlayerBase player = Make<SceneRecorder>("player" + roleID).gameObject.AddComponent<PlayerBase>();
            player.RoleAttr = new PlayerAttr { RoleID = roleID, IsBoy = isBoy };
            player.transform.position = position;
            return player;
        }

        // Every reference of the scene gets an object of its own: six of each array, one node a pack;
        // the dancer models are inactive templates.
        object Ref(Type type, string name, Transform parent)
        {
            if (type.IsArray)
            {
                // Arrays get six elements, named with the field name plus the index, from 0 to 5.
                Array array = Array.CreateInstance(type.GetElementType(), 6);
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(Ref(type.GetElementType(), name + i, parent), i);
                }
                return array;
            }
            if (type == typeof(AnimationClip))
                return new AnimationClip { name = name };
            if (type == typeof(CameraAniPack))
                return new CameraAniPack { m_ArrCameraAniNode = new[] { (CameraAniNode)Ref(typeof(CameraAniNode), name, parent) } };
            if (type == typeof(CameraAniNode))
                return new CameraAniNode { m_AniCamera = Make<Animation>(name, parent), m_TransCameraAnchor = Make<Transform>(name + "At", parent), m_TransCameraLookAt = Make<Transform>(name + "To", parent) };
            if (type == typeof(TweenCameraGroup))
                return new TweenCameraGroup { m_CameraAni = new[] { Make<TweenCameraViewRectMoveControl>(name, parent) } };
            // Any other type gets a child object of its own; a GameObject reference is inactive
            // and carries an Animation, and a Transform reference is the object's transform.
            GameObject go = Make<Transform>(name, parent).gameObject;
            go.SetActive(type != typeof(GameObject));
            return type == typeof(GameObject) ? go.AddComponent<Animation>().gameObject : type == typeof(Transform) ? go.transform : (object)go.AddComponent(type);
        }

        // Room 7: my group 901 with role 11 (a boy) against 902 with role 21 (a girl), loaded scene and
        // osu match as the switch to the show leaves them.
        CatWalkScene LoadScene()
        {
            // Clears battle and replay data left by an earlier test before the real init.
            CatWalkReplayData.ReleaseCatWalkReplayPKData();
            CatWalkBattleData.InitCatWalkRuntimePK(0, 0, new List<uint>(), 0, new List<uint>(), null);
            CatWalkBattleData.ReleaseCatWalkBattleData();
            Dictionary<uint, CatWalkBattlePlayerInfo> players = new Dictionary<uint, CatWalkBattlePlayerInfo>();
            // Role 11 is marked as a boy; role 21 keeps the default.
            players[11] = new CatWalkBattlePlayerInfo { m_isBoy = true };
            players[21] = new CatWalkBattlePlayerInfo();
            CatWalkBattleData.InitCatWalkRuntimePK(7, 901, new List<uint> { 11 }, 902, new List<uint> { 21 }, players);
            CatWalkBattleData.SetMyDanceGroupID(901);
            // The clothes are added through the player infos after this call, so the test relies
            // on SetCurrentRoundCloth storing the group on the info; role 11 wears 10001 and
            // 10002, role 21 wears 10003.
            CatWalkBattleData.SetCurrentRoundCloth(11, new TShowClothGroup());
            CatWalkBattleData.SetCurrentRoundCloth(21, new TShowClothGroup());
            players[11].m_ClothGroup.m_listClothes.Add(new ClothGroupItemInfo { m_nItemID = 10001 });
            players[11].m_ClothGroup.m_listClothes.Add(new ClothGroupItemInfo { m_nItemID = 10002 });
            players[21].m_ClothGroup.m_listClothes.Add(new ClothGroupItemInfo { m_nItemID = 10003 });
            // Only role 21 starts fully loaded; each test decides when role 11 finishes.
            CatWalkBattleData.SetPlayerLoadProgress(21, 100);

            MainCoroutine.InitMainCoroutine();
            FakeUnityLogic.Register();
            UIMgr.ShowUISync(UIFlag.ui_catwalkswitching);
            Transform root = Make<CSceneBehaviour>("catwalk").transform;
            m_Refs = root.gameObject.AddComponent<CatWalkSceneBehaviour>();
            // Every field declared on the behaviour gets an object built by Ref.
            foreach (FieldInfo field in typeof(CatWalkSceneBehaviour).GetFields(Own))
            {
                field.SetValue(m_Refs, Ref(field.FieldType, field.Name, root));
            }
            GameObject osu = Make<Transform>("osu").gameObject;
            osu.SetActive(false);
            m_Match = Make<CCatWalkMatch>("match");
            // The osu animation sits on an inactive object and is written into a private field
            // looked up on COsuMatch, the class that declares it.
            typeof(COsuMatch).GetField("m_OsuAnimation", Own).SetValue(m_Match, osu.AddComponent<COsuAnimation>());
            foreach (string name in new[] { "CATWALK_ROUNDSWITCH_BEGIN", "CATWALK_TURN_CAMERA_BLACK", "CATWALK_PK_RESULT" })
            {
                // The delegate is stored so the exact same instance can be removed later.
                m_Listeners[name] = () => m_Events.Add(name);
                Messenger.AddListener(name, m_Listeners[name]);
            }
            // Added last because Unity calls Awake as soon as a component is added, so every
            // reference must already be in place.
            return root.gameObject.AddComponent<CatWalkScene>();
        }

        void CleanUp(CatWalkScene scene)
        {
            // The amusement tests pass null, which skips the catwalk releases.
            if (scene != null)
            {
                scene.ReleaseCatWalkScene();
                CatWalkBattleData.ReleaseCatWalkBattleData();
                UIMgr.HideUI(UIFlag.ui_catwalkswitching);
            }
            foreach (KeyValuePair<string, Callback> listener in m_Listeners)
            {
                Messenger.RemoveListener(listener.Key, listener.Value);
            }
            // Item use states for roles 1 and 2, as recorded by Use.
            AmusementData.RemoveItemUseState(1);
            AmusementData.RemoveItemUseState(2);
            CommonLogicData.MainPlayer = null;
            m_Objects.ForEach(UnityEngine.Object.Destroy);
        }

        [Fact]
        public void ShowLoadsTheRoundWalksThePairAndSyncsTheOsuScore()
        {
            // The server's Read returns the body of the next client message of a type, and Send
            // delivers a reply to the client.
            using (Loopback server = new Loopback())
            {
                PlayerBase me = Player(11, true, Vector3.zero);
                // A known style, so the test can see the scene switch it to None and restore it at
                // cleanup.
                me.CurrentStyle = PlayerStyleType.World;
                CommonLogicData.MainPlayer = me;
                RoomData.byteStage = Encoding.UTF8.GetBytes("0 4 0 0\n1 0 0 0\n2 4 0 0");
                CatWalkScene scene = LoadScene();
                // Both roles are now loaded, so the round can start once fight data arrives.
                CatWalkBattleData.SetPlayerLoadProgress(11, 100);

                scene.SendGetNextRoundInfo();
                // The fight data request carries room ID 7.
                Assert.Equal(7u, server.Read(GameMsgType.MSG_C2S_TShow_RequestFightData).GetUInt());
                EngineLoop.Step(0.1f);
                Assert.Equal(PlayerStyleType.None, me.CurrentStyle);

                // After a fight data reply of six zero bytes, the client reports loading at 50 and
                // then at 100, each time with room 7.
                server.Send(GameMsgType.MSG_S2C_TShow_RequestFightDataRes, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0);
                foreach (byte percent in new byte[] { 50, 100 })
                {
                    NetReadBuffer loading = server.Read(GameMsgType.MSG_C2S_TShow_SyncLoading);
                    Assert.Equal(7u, loading.GetUInt());
                    Assert.Equal(percent, loading.GetByte());
                }
                Assert.Equal(new[] { "CATWALK_ROUNDSWITCH_BEGIN" }, m_Events);
                PlayerBase left = scene.GetPlayerBaseByRoleID(11);
                PlayerBase right = scene.GetPlayerBaseByRoleID(21);
                Assert.True(left.gameObject.activeSelf);
                Assert.NotNull(left.transform.Find("coat_10002.clh"));
                // The opponent is parked at the hide transform until the walk begins.
                Near(m_Refs.TransHide.position, right.transform.position);
                // Role 0 still returns a player, but an inactive one.
                Assert.False(scene.GetPlayerBaseByRoleID(0).gameObject.activeSelf);

                Messenger.Broadcast("CATWALK_ROUNDSWITCH_END");
                // Both walk FSMs receive the same events, starting with BeginMove0.
                Assert.Equal(m_Refs.FsmLeftCatWalk.m_SentEvents, m_Refs.FsmRightCatWalk.m_SentEvents);
                Assert.Equal(new[] { "BeginMove0" }, m_Refs.FsmLeftCatWalk.m_SentEvents);
                Assert.Same(left.gameObject, m_Refs.FsmLeftCatWalk.FsmVariables.GetFsmGameObject("PlayerObject").Value);
                Assert.Same(m_Refs.TransLeftMovePos0, left.transform.parent);
                Assert.Same(right.transform, m_Refs.TransRightFollowSpot.parent);
                Assert.True(scene.GetComponent<AudioSource>().isPlaying);
                // The osu stage is not set up until the first move finishes.
                Assert.Null(m_Match.OsuStageInfo);

                scene.SendMessage("OnFSMFinishMove");
                Assert.Equal("BeginMove1", m_Refs.FsmLeftCatWalk.m_SentEvents[1]);
                Assert.NotNull(m_Match.OsuStageInfo);

                // Three ranks (Perfect, Miss, Good) are recorded before the round mark is handled.
                COsuResult result = m_Match.OsuAnimation.OsuResult;
                result.AddRank(BeatResultRank.Perfect);
                result.AddRank(BeatResultRank.Miss);
                result.AddRank(BeatResultRank.Good);
                m_Match.HandleRoundMark(0, 500, 2, result.LatestRoundRank);
                // The score message carries room 7 and then the bytes 1 and 2.
                NetReadBuffer score = server.Read(GameMsgType.MSG_C2S_TShow_SyncFightScore);
                Assert.Equal(7u, score.GetUInt());
                Assert.Equal(1, score.GetByte());
                Assert.Equal(2, score.GetByte());

                // A notice for role 21 sets the right pose level to 3, while a notice for unknown
                // role 99 changes nothing, so the left level stays 0.
                server.Send(GameMsgType.MSG_S2C_TShow_NotifyFightScore, 21u, (byte)1, (byte)4);
                server.Send(GameMsgType.MSG_S2C_TShow_NotifyFightScore, 99u, (byte)1, (byte)5);
                Assert.Equal(3, m_Refs.FsmRightCatWalk.FsmVariables.GetFsmInt("nPoseLevel").Value);
                Assert.Equal(0, m_Refs.FsmLeftCatWalk.FsmVariables.GetFsmInt("nPoseLevel").Value);

                CleanUp(scene);
                // Cleanup restores the main player's style, drops the scene's players and destroys
                // their objects.
                Assert.Equal(PlayerStyleType.World, me.CurrentStyle);
                Assert.Null(scene.GetPlayerBaseByRoleID(11));
                Assert.True(left == null);
            }
        }

        [Fact]
        public void ShowWaitsForEveryoneThenEndsTheRoundWithTheResultPoses()
        {
            using (Loopback server = new Loopback())
            {
                CatWalkScene scene = LoadScene();
                // My group 901 is set as the winner, so role 11 takes the win poses.
                CatWalkBattleData.SetWinGroupID(901);
                EngineLoop.Step(0.1f);

                // Role 21's load notice alone starts nothing while role 11 is not loaded, and no
                // players exist yet.
                server.Send(GameMsgType.MSG_S2C_TShow_NotifyLoading, 21u, (byte)100);
                Assert.Empty(m_Events);
                Assert.Null(scene.GetPlayerBaseByRoleID(11));
                CatWalkBattleData.SetPlayerLoadProgress(11, 100);
                // After role 11 reaches 100, a loading-timeout notice starts the round switch.
                server.Send(GameMsgType.MSG_S2C_TShow_LoadingTimeout, 11u);
                Assert.Equal(new[] { "CATWALK_ROUNDSWITCH_BEGIN" }, m_Events);

                Messenger.Broadcast("CATWALK_ROUNDSWITCH_END");
                // Four finished moves walk the pair to the round end, which adds a RoundEnd clip
                // and blacks out the camera.
                for (int part = 1; part <= 4; part++)
                {
                    scene.SendMessage("OnFSMFinishMove");
                }
                PlayerBase left = scene.GetPlayerBaseByRoleID(11);
                PlayerBase right = scene.GetPlayerBaseByRoleID(21);
                Assert.NotNull(left.animation["RoundEnd"]);
                Assert.Equal("CATWALK_TURN_CAMERA_BLACK", m_Events[1]);
                // Nine one-second steps give the round end time to finish and the result poses
                // time to start.
                for (int second = 0; second < 9; second++)
                {
                    EngineLoop.Step(1);
                }

                Assert.Equal(1, CatWalkBattleData.RoundCount);
                Assert.Null(left.animation["RoundEnd"]);
                // Each side takes index 0 of its pose positions and a clip by outcome and gender:
                // the winning boy and the losing girl.
                Assert.Same(m_Refs.TransWinPos[0], left.transform.parent);
                Assert.Same(m_Refs.ResultAniClipWinBoy[0], left.animation["FinishPose"].clip);
                Assert.Same(m_Refs.TransLosePos[0], right.transform.parent);
                Assert.Same(m_Refs.ResultAniClipLoseGirl[0], right.animation["FinishPose"].clip);
                Assert.Equal("CATWALK_PK_RESULT", m_Events[m_Events.Count - 1]);
                CleanUp(scene);

                // The live switching window registers its own observer, the loaded prefab asset
                // registers none, and destroying the window removes its observer again.
                CatWalkSwitching_Control switching = Wire.Window<CatWalkSwitching_Control>(UIFlag.ui_catwalkswitching);
                Assert.Contains(Wire.ObserverOf(switching), Wire.Observers);
                Assert.DoesNotContain(Wire.ObserverOf(((GameObject)Resources.Load("UI/ui_catwalkswitching")).GetComponent<UIWnd>()), Wire.Observers);
                UnityEngine.Object.Destroy(switching.gameObject);
                Assert.DoesNotContain(Wire.ObserverOf(switching), Wire.Observers);
            }
        }

        // The amusement scene (camera with spring, boat dock at (0, -5, 0)), the handler, and item 5 with
        // its seat at (10, 0, 0), shared by me (role 1, the main player and inviter) and role 2.
        SceneBehaviourHandler LoadAmusementScene(bool partnerIsBoy)
        {
            m_Me = Player(1, true, new Vector3(3, 0, 4));
            m_Partner = Player(2, partnerIsBoy, Vector3.zero);
            CommonLogicData.MainPlayer = m_Me;
            AmusementData.m_MeInfo.m_RoleId = 1;
            GameObject root = Make<CSceneBehaviour>("amusement").gameObject;
            m_Camera = Make<CSceneCamera>("camera", root.transform);
            // The camera spring control and the scene's camera reference are private fields, set
            // through Fields.
            Fields.Set(m_Camera, "m_SpringControl", m_Camera.gameObject.AddComponent<SpringCameraControl>());
            Fields.Set(root.GetComponent<CSceneBehaviour>(), "m_CameraControl", m_Camera);
            m_Dock = Make<Transform>("dock", root.transform);
            m_Dock.position = new Vector3(0, -5, 0);
            Fields.Set(root.AddComponent<AmusementScene>(), "m_UnderseaBoatDock", m_Dock);
            // The handler carries a SceneRecorder, so its prepare and finish messages are
            // recorded.
            return Make<SceneRecorder>("handler").gameObject.AddComponent<SceneBehaviourHandler>();
        }

        SceneBehaviourParam Use(byte behaviourID, AmusementDevice device)
        {
            SceneItemBehaviour behaviour = Make<SceneItemBehaviour>("item");
            // The seat is a child of the item, so a player moved to it shares the item's parent.
            Transform seat = Make<Transform>("seat", behaviour.transform);
            seat.position = new Vector3(10, 0, 0);
            Fields.Set(behaviour, "m_BehaviourID", behaviourID);
            Fields.Set(behaviour, "m_PlayerMoveTo", seat);
            Fields.Set(behaviour, "m_BoyAnimation", "sit_b");
            Fields.Set(behaviour, "m_GirlAnimation", "sit_g");
            // Only the inviter pairing has couple clips; the single sit clips are the fallback.
            Fields.Set(behaviour, "m_CoupleAnimations", new[] { new SceneItemCoupleAnimation { m_RelationType = AmusementRelationType.Inviter, m_BoyAnimation = "hug_b", m_GirlAnimation = "hug_g" } });
            Fields.Set(behaviour, "m_ExpressLoveEffect", Make<ParticleSystem>("love", behaviour.transform));
            Fields.Set(behaviour, "m_ShowLoveEffect", Make<ParticleSystem>("show", behaviour.transform));
            // Role 1 is the inviter; the player list is where the partner is looked up, and item 5
            // is marked as used by both roles.
            AmusementData.m_GuestList = new List<AmusementPlayer> { new AmusementPlayer { m_RoleId = 1, m_IsInviter = true }, new AmusementPlayer { m_RoleId = 2 } };
            AmusementData.m_PlayerList = new Dictionary<uint, PlayerBase> { { 1, m_Me }, { 2, m_Partner } };
            AmusementData.RecordItemUseState(1, 5);
            AmusementData.RecordItemUseState(2, 5);
            SceneItem item = behaviour.gameObject.AddComponent<SceneItem>();
            Fields.Set(item, "m_SceneBehaviour", behaviour);
            Fields.Set(item, "m_DeviceID", (int)device);
            Fields.Set(item, "m_ItemIndex", 5);
            // The rotation the camera is expected to take, locally, while the device is in use.
            Fields.Set(item, "m_CameraRotate", new Vector3(0, 90, 0));
            return new SceneBehaviourParam { m_Player = m_Me, m_SceneItem = item, m_PartnerType = AmusementRelationType.Inviter };
        }

        static List<string> Calls(Component c)
        {
            return c.GetComponent<SceneRecorder>().m_Calls;
        }

        [Fact]
        public void UsingADeviceSeatsTheCoupleAndMovesTheCameraAndStoppingPutsThemBack()
        {
            SceneBehaviourHandler handler = LoadAmusementScene(false);
            PlayerBase me = m_Me, partner = m_Partner;
            // Starting rotations, which the stop step must restore.
            m_Camera.transform.rotation = Quaternion.Euler(20, 0, 0);
            me.transform.rotation = Quaternion.Euler(0, 30, 0);
            SceneBehaviourParam param = Use(BehaviourID.PlayerUseDevice, AmusementDevice.MuMa);

            handler.SendMessage("DoBehaviour", param);
            // The device opens the device UI on the handler, and the couple play the inviter clips
            // chosen by gender.
            Assert.Equal(new[] { "Prepare:OnDeviceUI" }, Calls(handler));
            Assert.Equal(new[] { "hug_b:Loop" }, Calls(me));
            Assert.Equal(new[] { "hug_g:Loop" }, Calls(partner));
            Near(new Vector3(10, 0, 0), me.transform.position);
            // The camera is moved under the same parent as the seated player and takes the item's
            // camera rotation.
            Assert.Same(me.transform.parent, m_Camera.transform.parent);
            Near(new Vector3(0, 90, 0), m_Camera.transform.localRotation.eulerAngles);

            // Stopping puts me back at my old position and rotation, drops the partner to the
            // single girl clip, restores the camera, and finishes the item use.
            handler.SendMessage("StopBehaviour", param);
            Assert.Equal("Stop", Calls(me)[1]);
            Assert.Null(me.transform.parent);
            Near(new Vector3(3, 0, 4), me.transform.position);
            Near(new Vector3(0, 30, 0), me.transform.rotation.eulerAngles);
            Assert.Equal("sit_g:Loop", Calls(partner)[1]);
            Assert.Null(m_Camera.transform.parent);
            Near(new Vector3(20, 0, 0), m_Camera.transform.rotation.eulerAngles);
            Assert.Equal("Finish", Calls(handler)[1]);
            CleanUp(null);
        }

        [Fact]
        public void BoatRidesHideAndDockTheRiderLoveClipsFollowTheInviterAndMissingPartsFallBack()
        {
            SceneBehaviourHandler handler = LoadAmusementScene(true);
            PlayerBase me = m_Me, partner = m_Partner;
            // The spring camera follows me before the ride starts.
            m_Camera.SpringControl.PlayerTran = me.transform;
            SceneBehaviourParam param = Use(BehaviourID.PlayerUseDevice, AmusementDevice.UnderseaBoat);
            handler.SendMessage("DoBehaviour", param);
            // A boat ride hides the rider and moves them to the seat, and the spring camera stops
            // following.
            Assert.Equal(new[] { "Hide" }, Calls(me));
            Near(new Vector3(10, 0, 0), me.transform.position);
            Assert.Null(m_Camera.SpringControl.PlayerTran);
            handler.SendMessage("StopBehaviour", param);
            // Stopping shows the rider, asks for a move sync and sets them at the dock, and the
            // camera follows again.
            Assert.Equal(new[] { "Hide", "Show", "Sync" }, Calls(me));
            Assert.Null(me.transform.parent);
            Near(m_Dock.position, me.transform.position);
            Assert.Same(me.transform, m_Camera.SpringControl.PlayerTran);

            param = Use(BehaviourID.PlayerExpressLoveOnDevice, AmusementDevice.ShiGuangDan);
            handler.SendMessage("DoBehaviour", param);
            Assert.Equal("hug_b:Loop", Calls(me)[3]);
            // Both riders are boys here, yet the partner gets the girl clip: couple clips follow
            // the inviter relation, not gender.
            Assert.Equal(new[] { "hug_g:Loop" }, Calls(partner));
            SceneItemBehaviour egg = param.m_SceneItem.SceneBehaviour;
            Assert.False(egg.GetExpressLoveEffect().loop);

            AmusementData.m_PlayerList.Remove(2);
            handler.SendMessage("DoBehaviour", param);
            Assert.Equal("sit_b:Loop", Calls(me)[4]);

            object finished = null;
            // DoState hands m_FinishData to the m_OnFinish callback.
            handler.SendMessage("DoState", new SceneBehaviourParam { m_Player = me, m_OnFinish = o => finished = o, m_FinishData = "egg" });
            Assert.Equal("egg", finished);
            CleanUp(null);
        }
    }
}
