/*
 * Static room state for the amusement room: the settings, the main player's and guests' records,
 * the built scene players and what each player is using. Server room data enters through
 * SerializeAmusementRoom, and CreateAllAmusementPlayer then builds the players. The DoAll methods
 * replay the actions, poses and events that were queued while the scene was not ready. Item
 * behaviours reach the scene as Unity messages sent to its behaviour object. The quit coroutines
 * wait for m_IsCreatingRoom to clear, then call DestroyRoom, which puts every field back to its
 * empty-room value.
 */
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network.Amusement;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Player;
using UnityEngine;

namespace PrideLor.Client.Logic.Amusement
{
    /// <summary>
    /// The amusement room the main player is in (room id 0: none); what arrives while its scene is built waits in lists.
    /// </summary>
    public class AmusementData
    {
        public static uint m_RoomId = 0;
        public static string m_RoomName = string.Empty;
        public static string m_RoomPwd = string.Empty;
        public static bool m_HasPwd = false;
        /// <summary>
        /// Set from the room's host id against the main player's id; after that only DismissOldHost
        /// and PromoteNewHost change it.
        /// </summary>
        public static bool m_IsHost = false;
        public static byte m_RoomCapacity = 0;
        public static ushort m_SceneId = 0;
        public static byte m_RoomColor = 0;
        public static uint m_ClothEffectTransformID = 0;
        /// <summary>
        /// The item index the main player's behaviour runs on. StopActionUseItem and DestroyRoom
        /// set it back to 0.
        /// </summary>
        public static int m_MeItemIndex = 0;
        public static AmusementPlayer m_MeInfo = new AmusementPlayer();
        public static List<AmusementPlayer> m_GuestList = new List<AmusementPlayer>();
        /// <summary>
        /// Built scene players by role id; the main player is included once
        /// CreateAllAmusementPlayer has run.
        /// </summary>
        public static Dictionary<uint, PlayerBase> m_PlayerList = new Dictionary<uint, PlayerBase>();
        public static bool m_isCatWalk = false;
        /// <summary>
        /// While this is true, both quit coroutines wait one frame at a time before tearing the
        /// room down. DestroyRoom sets it back to false.
        /// </summary>
        public static bool m_IsCreatingRoom = false;
        /// <summary>
        /// Actions queued until the scene is ready; DoAllAmusementAction plays them in arrival
        /// order and then empties the list.
        /// </summary>
        public static List<AmusementActionParam> m_ActionList = new List<AmusementActionParam>();
        public static List<GameMsg_S2C_GroupAmuse_DoDeviceSuc> m_ActionListCatWalk = new List<GameMsg_S2C_GroupAmuse_DoDeviceSuc>();
        public static List<GameMsg_S2C_GroupAmuse_PosedSuc> m_PoseListCatWalk = new List<GameMsg_S2C_GroupAmuse_PosedSuc>();
        /// <summary>
        /// Events by id. DoAllAmusementEvent sends them without removing them, so only DestroyRoom
        /// empties this table.
        /// </summary>
        public static Dictionary<uint, AmusementEventParam> m_EventDic = new Dictionary<uint, AmusementEventParam>();

        /// <summary>
        /// The item index each role is on, at most one item per role. It feeds the invite buttons
        /// and the partner lookup. Entries leave only through RemoveItemUseState, one role at a
        /// time, or all together in DestroyRoom.
        /// </summary>
        private static Dictionary<uint, int> s_ItemUseState = new Dictionary<uint, int>();
        // The item each player's scene behaviour runs on, kept until it is stopped.
        private static Dictionary<uint, int> s_BehaviourItem = new Dictionary<uint, int>();

        /// <summary>
        /// The room as the server sent it: the main player's entry is m_MeInfo, the others are the guests.
        /// </summary>
        public static void SerializeAmusementRoom(AmusementRoomInfo roomInfo)
        {
            uint meId = CommonLogicData.MainPlayerID;
            m_RoomId = roomInfo.m_RoomID;
            m_RoomName = roomInfo.m_RoomName;
            m_RoomPwd = roomInfo.m_RoomPwd;
            m_HasPwd = roomInfo.m_HasPwd;
            m_IsHost = roomInfo.m_HostID == meId;
            m_RoomCapacity = roomInfo.m_Capacity;
            m_SceneId = roomInfo.m_SceneID;
            m_RoomColor = roomInfo.m_Color;
            m_isCatWalk = roomInfo.m_isCatWalk;
            // The guest list is rebuilt from scratch, but m_PlayerList is left alone; building the
            // players is a separate step.
            m_GuestList.Clear();
            foreach (AmusementPlayer player in roomInfo.m_PlayerList)
            {
                // The main player id splits the list. For example, ids 10 (the main player), 11
                // and 12 give m_MeInfo 10 and guests 11 and 12. If no entry matches, the old
                // m_MeInfo stays.
                if (player.m_RoleId == meId)
                {
                    m_MeInfo = player;
                }
                else
                {
                    m_GuestList.Add(player);
                }
            }
        }

        /// <summary>
        /// Builds the guests' players and adds the main player to the room's players; their bodies load together, one step a frame.
        /// </summary>
        public static IEnumerator CreateAllAmusementPlayer()
        {
            // The main player is stored under its id so that id lookups and the vehicle check find
            // it like any guest. A null main player is left out.
            if (CommonLogicData.MainPlayer != null)
            {
                m_PlayerList[CommonLogicData.MainPlayerID] = CommonLogicData.MainPlayer;
            }
            // ConvertAll starts each guest's creation at once, in list order, and hands the
            // pending loads to LoadTogether. The loop then gives one frame to each step until all
            // are done.
            IEnumerator itor = CommonLogicData.LoadTogether(m_GuestList.ConvertAll(CreateAmusementPlayer));
            while (itor.MoveNext())
            {
                yield return null;
            }
        }

        /// <summary>
        /// No one rides a vehicle in the room: every player gets off theirs.
        /// </summary>
        public static IEnumerator CheckAllAmusePlayerVehicle()
        {
            // The values are copied first because each unload yields frames, and a change to
            // m_PlayerList while its values are being enumerated would throw.
            foreach (PlayerBase player in new List<PlayerBase>(m_PlayerList.Values))
            {
                if (player != null)
                {
                    // Players are handled one after another; the next unload starts only once this
                    // one has finished.
                    IEnumerator itor = player.UnloadVehicleAsync(false);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }
            }
        }

        /// <summary>
        /// A guest who comes in again replaces their old entry.
        /// </summary>
        public static IEnumerator EnterAmusementPlayer(AmusementPlayer playerInfo)
        {
            // Removing first drops the old guest record, the old behaviour item and the old built
            // player, so a rejoining guest is never held twice.
            QuitAmusementPlayer(playerInfo.m_RoleId);
            m_GuestList.Add(playerInfo);
            IEnumerator itor = CreateAmusementPlayer(playerInfo);
            // The creation result may be null; in that case the coroutine ends without waiting a
            // frame.
            while (itor != null && itor.MoveNext())
            {
                yield return null;
            }
        }

        public static void QuitAmusementPlayer(uint roleId)
        {
            // RemoveAll also drops any duplicate records with the same id.
            m_GuestList.RemoveAll(guest => guest.m_RoleId == roleId);
            s_BehaviourItem.Remove(roleId);
            CommonLogicData.DestroyScenePlayer(m_PlayerList, roleId);
        }

        /// <summary>
        /// A quit the player did not choose (type not 0) leaves the tip "Amusement_QuitType_&lt;type&gt;" for the world.
        /// </summary>
        public static IEnumerator QuitNormalAmusementRoom(byte quitType, uint kickerId, RoomQuitToOther quitTo, bool bBackToWorld = true)
        {
            // Waiting keeps the teardown from running while the room's players are still being
            // created.
            while (m_IsCreatingRoom)
            {
                yield return null;
            }
            // The tip is built before DestroyRoom because it looks the kicker up in the guest
            // list, which DestroyRoom empties.
            BackToWorldData backData = QuitTips(quitType, kickerId);
            DestroyRoom();
            // With bBackToWorld false, or with no UnityLogic, the room state is still cleared but
            // no scene switch is made.
            if (bBackToWorld && CommonLogicData.UnityLogic != null)
            {
                IEnumerator itor = CommonLogicData.UnityLogic.BackToWorld(UIFlag.ui_world, backData);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }

        /// <summary>
        /// As QuitNormalAmusementRoom, but the catwalk room may send the player back to the catwalk backstage instead of the world.
        /// </summary>
        public static IEnumerator QuitCatWalkAmusementRoom(byte quitType, uint kickerId, RoomQuitTo quitTo)
        {
            while (m_IsCreatingRoom)
            {
                yield return null;
            }
            BackToWorldData backData = QuitTips(quitType, kickerId);
            DestroyRoom();
            if (CommonLogicData.UnityLogic != null)
            {
                // Only RoomQuitTo.CatWalkBackStage goes to the catwalk main screen, and that path
                // does not use the quit tip. Any other value returns to the world with the tip.
                IEnumerator itor = quitTo == RoomQuitTo.CatWalkBackStage ? CommonLogicData.UnityLogic.SwitchToCatWalkMain() : CommonLogicData.UnityLogic.BackToWorld(UIFlag.ui_world, backData);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }

        /// <summary>
        /// The devices someone is on can take no invite.
        /// </summary>
        public static void SetAllDeviceInviteType()
        {
            // The values can repeat when several players share an item; for example, records {5:2,
            // 7:2} pass [2, 2].
            AmusementMgr.ChangeDeviceInviteBtn(new List<int>(s_ItemUseState.Values), true);
        }

        public static void DoAllAmusementAction()
        {
            // Each queued action is matched on its runtime type; an action of any other type is
            // dropped when the list is cleared.
            foreach (AmusementActionParam action in m_ActionList)
            {
                if (action is AmusementActionParam_Pose)
                {
                    AmusementActionParam_Pose pose = (AmusementActionParam_Pose)action;
                    DoActionPose(pose.m_RoleID, pose.m_PoseAniID);
                }
                else if (action is AmusementActionParam_StopPose)
                {
                    StopActionPose(((AmusementActionParam_StopPose)action).m_RoleID);
                }
                else if (action is AmusementActionParam_UseItem)
                {
                    AmusementActionParam_UseItem useItem = (AmusementActionParam_UseItem)action;
                    DoActionUseItem(useItem.m_RoleID, useItem.m_ItemIndex, useItem.m_PartnerType, useItem.m_Duration, useItem.m_bIsInviter);
                }
                else if (action is AmusementActionParam_StopUseItem)
                {
                    StopActionUseItem(((AmusementActionParam_StopUseItem)action).m_RoleID);
                }
            }
            // Clearing after the loop means each queued action is played exactly once.
            m_ActionList.Clear();
        }

        public static void DoAllCatWalkAmusementAction()
        {
            foreach (GameMsg_S2C_GroupAmuse_DoDeviceSuc action in m_ActionListCatWalk)
            {
                // A leave message stops the role's behaviour. Otherwise the device id is used as
                // the item index, with partner type 0, no duration and no inviter role.
                if (action.m_bLeave)
                {
                    StopActionUseItem(action.m_nRoleID);
                }
                else
                {
                    DoActionUseItem(action.m_nRoleID, action.m_nDeviceID, 0, 0f, false);
                }
            }
            m_ActionListCatWalk.Clear();
        }

        public static void DoAllCatWalkAmusementPose()
        {
            foreach (GameMsg_S2C_GroupAmuse_PosedSuc pose in m_PoseListCatWalk)
            {
                // Pose id 0 means the pose ends; any other id plays that pose.
                if (pose.m_nPoseID != 0)
                {
                    DoActionPose(pose.m_nRoleID, pose.m_nPoseID);
                }
                else
                {
                    StopActionPose(pose.m_nRoleID);
                }
            }
            m_PoseListCatWalk.Clear();
        }

        /// <summary>
        /// The events that arrived while the scene was built go to the scene; they stay known while they run.
        /// </summary>
        public static void DoAllAmusementEvent()
        {
            // With no current scene nothing is sent, and the events stay queued for a later call.
            if (CSceneBehaviour.Current == null)
            {
                return;
            }
            foreach (AmusementEventParam param in m_EventDic.Values)
            {
                // DontRequireReceiver lets a scene with no SetAmusementEvent handler ignore the
                // message instead of logging an error.
                CSceneBehaviour.Current.SendMessage("SetAmusementEvent", param, SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>
        /// The pose's animation is named by its pose id.
        /// </summary>
        public static void DoActionPose(uint roleId, byte poseId)
        {
            PlayerBase player = GetAmusementPlayerById(roleId);
            if (player != null)
            {
                // For example, pose id 7 plays the looped animation named "7". A role with no
                // built player does nothing.
                new Command_PlayerAnimation(player, poseId.ToString(), 0f, WrapMode.Loop).Execute();
            }
        }

        public static void StopActionPose(uint roleId)
        {
            PlayerBase player = GetAmusementPlayerById(roleId);
            if (player != null)
            {
                new Command_StopPlayerAnimation(player).Execute();
            }
        }

        public static void DoActionUseItem(uint roleId, int itemIndex, byte partnerType, float duration, bool isInviter)
        {
            // The main player's record and any guest record for the same role both take the
            // inviter flag; m_MeItemIndex is tracked only for the main player.
            if (roleId == m_MeInfo.m_RoleId)
            {
                m_MeItemIndex = itemIndex;
                m_MeInfo.m_IsInviter = isInviter;
            }
            AmusementPlayer guest = GetAmusementGuestById(roleId);
            if (guest != null)
            {
                guest.m_IsInviter = isInviter;
            }
            // The item is recorded before the message is sent, even when the scene cannot play it,
            // so a later stop still finds the record and clears it.
            s_BehaviourItem[roleId] = itemIndex;
            SendBehaviour("DoBehaviour", MakeBehaviourParam(roleId, itemIndex, partnerType, duration));
        }

        public static void StopActionUseItem(uint roleId)
        {
            int itemIndex;
            // A role with no recorded behaviour has nothing to stop, so a stop without an earlier
            // start sends nothing.
            if (!s_BehaviourItem.TryGetValue(roleId, out itemIndex))
            {
                return;
            }
            s_BehaviourItem.Remove(roleId);
            if (roleId == m_MeInfo.m_RoleId)
            {
                m_MeItemIndex = 0;
            }
            // The stop message names the item recorded when the behaviour started, not whatever
            // item the role is on now.
            SendBehaviour("StopBehaviour", MakeBehaviourParam(roleId, itemIndex, 0, 0f));
        }

        /// <summary>
        /// A state animation of the players on an item; onFinish gets finishData when it ends.
        /// </summary>
        public static void DoActionChangeState(uint roleId, int itemIndex, byte partnerType, float duration, AmuseActionState state, SceneBehaviourParam.OnFinished onFinish, object finishData)
        {
            // Unlike DoActionUseItem, this records nothing in s_BehaviourItem, so
            // StopActionUseItem ignores state animations.
            SceneBehaviourParam param = MakeBehaviourParam(roleId, itemIndex, partnerType, duration);
            param.m_ActionState = state;
            param.m_OnFinish = onFinish;
            param.m_FinishData = finishData;
            SendBehaviour("DoState", param);
        }

        public static void OnChangeName(GameMsg_S2C_ChangeRoleName msg)
        {
            // The main player's own record is used when the id is theirs; otherwise the guest
            // record is used. Both the record and the built player's name are updated, and either
            // one may be missing.
            AmusementPlayer guest = msg.m_nRoleID == m_MeInfo.m_RoleId ? m_MeInfo : GetAmusementGuestById(msg.m_nRoleID);
            if (guest != null)
            {
                guest.m_RoleName = msg.m_strNewName;
            }
            PlayerBase player = GetAmusementPlayerById(msg.m_nRoleID);
            if (player != null && player.RoleAttr != null)
            {
                player.RoleAttr.RoleName = msg.m_strNewName;
            }
        }

        /// <summary>
        /// Forgets the room: its guests' players are destroyed, the main player stays.
        /// </summary>
        public static void DestroyRoom()
        {
            // The keys are copied because DestroyScenePlayer is given the table and may change it
            // while it is being walked. The table is cleared afterwards in any case.
            foreach (uint roleId in new List<uint>(m_PlayerList.Keys))
            {
                CommonLogicData.DestroyScenePlayer(m_PlayerList, roleId);
            }
            m_PlayerList.Clear();
            m_GuestList.Clear();
            // Every field returns to its starting value, so a later room starts empty.
            m_MeInfo = new AmusementPlayer();
            m_RoomId = 0;
            m_RoomName = string.Empty;
            m_RoomPwd = string.Empty;
            m_HasPwd = false;
            m_IsHost = false;
            m_RoomCapacity = 0;
            m_SceneId = 0;
            m_RoomColor = 0;
            m_MeItemIndex = 0;
            m_isCatWalk = false;
            m_IsCreatingRoom = false;
            m_ActionList.Clear();
            m_ActionListCatWalk.Clear();
            m_PoseListCatWalk.Clear();
            m_EventDic.Clear();
            s_ItemUseState.Clear();
            s_BehaviourItem.Clear();
        }

        private static BackToWorldData QuitTips(byte quitType, uint kickerId)
        {
            BackToWorldData backData = new BackToWorldData();
            // Quit type 0 leaves the tip empty. For example, type 2 reads the tip
            // "Amusement_QuitType_2", with the kicker's name as its second argument.
            if (quitType != 0)
            {
                // The kicker is looked up among the guests only, so an unknown id gives an empty
                // name.
                AmusementPlayer kicker = GetAmusementGuestById(kickerId);
                string kickerName = kicker != null ? kicker.m_RoleName : string.Empty;
                backData.m_strTips = SystemTips.GetTipsContent("Amusement_QuitType_" + quitType.ToString(), new string[] { string.Empty, kickerName });
            }
            return backData;
        }

        private static SceneBehaviourParam MakeBehaviourParam(uint roleId, int itemIndex, byte partnerType, float duration)
        {
            SceneBehaviourParam param = new SceneBehaviourParam();
            // The player is null when the role is not built, and the item is null when there is no
            // current scene.
            param.m_Player = GetAmusementPlayerById(roleId);
            param.m_SceneItem = CSceneBehaviour.Current != null ? CSceneBehaviour.Current.GetSceneObjByIndex(itemIndex) : null;
            param.m_PartnerType = partnerType;
            param.m_Duration = duration;
            return param;
        }

        /// <summary>
        /// The scene's behaviour handler plays it; a player or item that is not in the scene plays nothing.
        /// </summary>
        private static void SendBehaviour(string strMethod, SceneBehaviourParam param)
        {
            // A non-null item means a scene existed when the parameter was made, which is what the
            // Current access below relies on.
            if (param.m_Player == null || param.m_SceneItem == null)
            {
                return;
            }
            // The message is sent without options, so Unity's default requires a receiver for the
            // method name and logs an error if there is none.
            CSceneBehaviour.Current.gameObject.SendMessage(strMethod, param);
        }

        private static IEnumerator CreateAmusementPlayer(AmusementPlayer info)
        {
            // The sex flag passed on is true only when the sex byte equals Sex_Type.Male.
            IEnumerator load = CommonLogicData.CreateScenePlayer(m_PlayerList, info.m_RoleId, info.m_RoleName, info.m_RoleSex == (byte)Sex_Type.Male);
            if (load != null)
            {
                // When a load is returned, the table must already hold the role's player, or the
                // indexer throws. The position is set before the body has finished loading.
                m_PlayerList[info.m_RoleId].transform.position = new Vector3(info.m_fPosX, info.m_fPosY, info.m_fPosZ);
            }
            return load;
        }

        public static void ChangeAmusementRoomInfo(string roomName, string roomPwd, bool hasPwd)
        {
            m_RoomName = roomName;
            m_RoomPwd = roomPwd;
            m_HasPwd = hasPwd;
        }

        public static void DismissOldHost(uint oldHostId)
        {
            // Only a dismissal of the main player changes the host flag; any other player's
            // dismissal is ignored here.
            if (oldHostId == m_MeInfo.m_RoleId)
            {
                m_IsHost = false;
            }
        }

        /// <summary>
        /// Only the new host is given the room password.
        /// </summary>
        public static void PromoteNewHost(uint newHostId, string roomPwd)
        {
            if (newHostId == m_MeInfo.m_RoleId)
            {
                m_IsHost = true;
                m_RoomPwd = roomPwd;
            }
        }

        public static AmusementPlayer GetAmusementGuestById(uint roleId)
        {
            // Returns null when no guest has the id.
            return m_GuestList.Find(guest => guest.m_RoleId == roleId);
        }

        public static PlayerBase GetAmusementPlayerById(uint roleId)
        {
            PlayerBase player;
            return m_PlayerList.TryGetValue(roleId, out player) ? player : null;
        }

        public static void RecordItemUseState(uint roleId, int itemIndex)
        {
            // A role is on at most one item, so recording again moves it to the new item.
            s_ItemUseState[roleId] = itemIndex;
        }

        public static void RemoveItemUseState(uint roleId)
        {
            s_ItemUseState.Remove(roleId);
        }

        public static bool IsOnItem(uint roleId)
        {
            // True while the role has a record, whatever its item index.
            return s_ItemUseState.ContainsKey(roleId);
        }

        /// <summary>
        /// The other players using the item, in no set order.
        /// </summary>
        public static List<uint> GetOtherPlayerOnItem(int itemIndex, uint roleId)
        {
            // For example, records {5:2, 7:2, 9:3} with item 2 and role 5 give [7].
            List<uint> others = new List<uint>();
            foreach (KeyValuePair<uint, int> use in s_ItemUseState)
            {
                if (use.Value == itemIndex && use.Key != roleId)
                {
                    others.Add(use.Key);
                }
            }
            return others;
        }
    }
}
