/*
 * Turns the server's role message into client state and the main player, then follows server
 * notices by updating static data stores and starting scene-switch coroutines on MainCoroutine.
 * These notices cover the wedding room, player moves and the room's match. _SyncExtraData must run
 * before _EnterTheWorld, because the new player takes its attributes from RoleData.m_MainRoleAttr.
 * The wedding handlers keep MyWeddingRoomData.m_DicRoomPlayer keyed by role id, so later notices
 * for a role replace or remove its single entry. PrepareRoomToMatch and RoomToMatch share
 * RoomData.nCountDown and RoomData.HasInMatch, and RoomToMatch setting HasInMatch is what ends the
 * prepare countdown.
 */
using System.Collections.Generic;
using System.Collections;
using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Logic.Ress;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.Wedding;
using PrideLor.Client.Logic;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network.Login;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Network.SystemSetting;
using PrideLor.Client.Network.Wedding;
using PrideLor.Client.Network;
using UnityEngine;

/// <summary>
/// The main logic's members that its other parts use: entering the world with the role the server sent, the wedding room answers, the room's match, and the requests the windows make.
/// </summary>
public partial class MainLogic : NetMonoBehaviour
{
    /// <summary>
    /// Keeps the role message's data where the rest of the client reads it: the role's attributes and the server's switches.
    /// </summary>
    private static void _SyncExtraData(GameMsg_S2C_CreateRoleSuc role)
    {
        // A fresh PlayerAttr replaces the old one whole, so no field from an earlier role survives
        // a new login.
        PlayerAttr attr = new PlayerAttr();
        attr.RoleID = role.m_nRoleID;
        attr.RoleName = role.m_strRoleName;
        attr.IsBoy = role.m_bIsBoy;
        attr.Level = role.m_nLevel;
        attr.Money = role.m_nMoney;
        attr.Pt = role.m_nPt;
        attr.PtTotal = role.m_nPtTotal;
        attr.PtBind = role.m_nPtBind;
        attr.Change = role.m_nChange;
        attr.IsVIP = role.m_bIsVIP;
        attr.VIPLevel = role.m_nVIPLevel;
        attr.CurLineID = role.m_nCurLineID;
        attr.CurLineName = role.m_strCurLineName;
        attr.HasFirstReCharge = role.m_bHasFirstReCharge;
        attr.CompleteTeachGuide = role.m_bCompleteTeachGuide;
        attr.CompleteDanceAni = role.m_bCompleteDanceAni;
        RoleData.m_MainRoleAttr = attr;

        SystemManager sysMgr = SystemManager.SysMgr;
        // The switches are copied into a new dictionary, so later changes to the message's own
        // dictionary do not reach SystemManager.
        sysMgr.m_FunctionStates = new Dictionary<FunctionSwitch, bool>(role.m_FunctionStates);
        sysMgr.m_InvitationIsOpen = role.m_bInvitationIsOpen;
        sysMgr.m_RechargeOpen = role.m_bRechargeOpen;
        sysMgr.m_FirstRechargeOpen = role.m_bFirstRechargeOpen;
        sysMgr.m_nUpdateLBSPosInterval = role.m_nUpdateLBSPosInterval;
    }

    /// <summary>
    /// Makes the main player from the role's attributes, then goes to the world as BackToWorld does.
    /// </summary>
    private static IEnumerator _EnterTheWorld(GameMsg_S2C_CreateRoleSuc role)
    {
        GameObject go = new GameObject("MainPlayer");
        // DontDestroyOnLoad keeps this object when Unity loads a new scene, so the main player
        // outlives the scene changes that follow.
        DontDestroyOnLoad(go);
        NewPlayer mainPlayer = go.AddComponent<NewPlayer>();
        mainPlayer.RoleAttr = RoleData.m_MainRoleAttr;
        mainPlayer.RoleItem = new PlayerItem();
        CommonLogicData.MainPlayer = mainPlayer;
        Debug.Log("CreateRoleSuc step 2: enter the world as " + role.m_strRoleName + ".");

        // Each MoveNext runs the loader to its next yield, and this coroutine then waits one
        // frame; whatever the loader yields is not passed on to Unity, so every step waits exactly
        // one frame.
        IEnumerator itor = ClientResourcesMgr.LoadClientResource();
        while (itor.MoveNext())
        {
            yield return null;
        }
        // The title is made only after the client resources have loaded, and it is parented to the
        // player so it moves and is destroyed with it.
        PlayerTitle title = (PlayerTitle)Instantiate(CommonUI.PlayerTitle);
        title.transform.parent = go.transform;
        title.OwnPlayer = mainPlayer;
        title.SetPlayerName(role.m_strRoleName, true);
        mainPlayer.RoleTitle = title;
        itor = BackToWorld(UIFlag.ui_world, new BackToWorldData());
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    /// <summary>
    /// Only sends the request; nothing here waits for or handles the answer.
    /// </summary>
    public static void RequestViewInfocard(uint roleID)
    {
        GameMsg_C2S_GetRoleInfo msg = new GameMsg_C2S_GetRoleInfo();
        msg.m_RoleID = roleID;
        NetworkMgr.SendMsg(msg);
    }

    public static void RequestAddToDanceGroup(uint roleID)
    {
        GameMsg_C2S_InviteDanceGroupMember msg = new GameMsg_C2S_InviteDanceGroupMember();
        msg.m_RoleID = roleID;
        NetworkMgr.SendMsg(msg);
    }

    /// <summary>
    /// The start flag is set even outside a room, where a room id of 0 counts as no room; the
    /// in-room switch is then left to EnterWeddingRoom, which sets the flag again from its own
    /// message.
    /// </summary>
    private void StartWedding(GameMsgBase msg)
    {
        MyWeddingRoomData.m_StartWedding = true;
        if (MyWeddingRoomData.m_WeddingRoomId != 0)
        {
            MainCoroutine.mainCoroutine.StartCoroutine(SwitchToWeddingInRoom(MyWeddingRoomData.m_RoomType));
        }
    }

    private void EnterWeddingRoom(GameMsgBase msg)
    {
        GameMsg_S2C_EnterWeddingRoomSuc recvMsg = (GameMsg_S2C_EnterWeddingRoomSuc)msg;
        MyWeddingRoomData.m_WeddingRoomId = recvMsg.m_RoomId;
        MyWeddingRoomData.m_RoomType = recvMsg.m_RoomType;
        MyWeddingRoomData.m_RoomPwd = recvMsg.m_RoomPwd;
        MyWeddingRoomData.m_WeddingTimeRemain = recvMsg.m_TimeRemain;
        MyWeddingRoomData.m_IsRoomValid = recvMsg.m_IsValid;
        MyWeddingRoomData.m_StartWedding = recvMsg.m_IsStart;
        // The player table is rebuilt from the message's list; because it is filled through the
        // indexer, a role listed twice keeps its last entry.
        MyWeddingRoomData.m_DicRoomPlayer.Clear();
        foreach (WeddingRoomPlayer player in recvMsg.m_PlayerList)
        {
            MyWeddingRoomData.m_DicRoomPlayer[player.m_RoleId] = player;
        }

        // Unity runs a started coroutine up to its first yield at once, so the outer-room switch
        // gets that far before the in-room switch starts; after that both run side by side.
        MainCoroutine.mainCoroutine.StartCoroutine(SwitchToWeddingOutRoom(recvMsg.m_RoomType));
        if (recvMsg.m_IsStart)
        {
            MainCoroutine.mainCoroutine.StartCoroutine(SwitchToWeddingInRoom(recvMsg.m_RoomType));
        }
    }

    private void QuitWeddingRoom(GameMsgBase msg)
    {
        MyWeddingRoomData.DestroyRoom();
        MyWeddingRoomData.m_DicRoomPlayer.Clear();
        MainCoroutine.mainCoroutine.StartCoroutine(BackToWorld(UIFlag.ui_world, new BackToWorldData()));
    }

    private void EnterWeddingPlayer(GameMsgBase msg)
    {
        GameMsg_S2C_EnterWeddingPlayer recvMsg = (GameMsg_S2C_EnterWeddingPlayer)msg;
        // Indexing by role id adds the player or replaces an earlier entry, so a repeated notice
        // never duplicates a role.
        MyWeddingRoomData.m_DicRoomPlayer[recvMsg.m_PlayerInfo.m_RoleId] = recvMsg.m_PlayerInfo;
    }

    private void QuitWeddingPlayer(GameMsgBase msg)
    {
        GameMsg_S2C_QuitWeddingPlayer recvMsg = (GameMsg_S2C_QuitWeddingPlayer)msg;
        // Dictionary.Remove changes nothing when the role is not in the table, so a notice for an
        // unknown role has no effect.
        MyWeddingRoomData.m_DicRoomPlayer.Remove(recvMsg.m_QuitPlayerId);
    }

    private void KickWeddingPlayerSuc(GameMsgBase msg)
    {
        GameMsg_S2C_KickWeddingPlayerSuc recvMsg = (GameMsg_S2C_KickWeddingPlayerSuc)msg;
        MyWeddingRoomData.m_DicRoomPlayer.Remove(recvMsg.m_RoleId);
    }

    private void ChangeWeddingRoomPwd(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeWeddingRoomPwdSuc recvMsg = (GameMsg_S2C_ChangeWeddingRoomPwdSuc)msg;
        MyWeddingRoomData.m_RoomPwd = recvMsg.m_NewPwd;
    }

    private void SetWeddingPlayerType(GameMsgBase msg)
    {
        GameMsg_S2C_SetWeddingPlayerTypeSuc recvMsg = (GameMsg_S2C_SetWeddingPlayerTypeSuc)msg;
        MyWeddingRoomData.SetRoomPlayerType(recvMsg.m_RoleId, recvMsg.m_PlayerType);
    }

    private void ChangeWeddingPlayerType(GameMsgBase msg)
    {
        GameMsg_S2C_NotifyChangeWeddingPlayerType recvMsg = (GameMsg_S2C_NotifyChangeWeddingPlayerType)msg;
        MyWeddingRoomData.SetRoomPlayerType(recvMsg.m_RoleId, recvMsg.m_PlayerType);
    }

    private void WeddingRoomStateChange(GameMsgBase msg)
    {
        GameMsg_S2C_WeddingRoomStateChanged recvMsg = (GameMsg_S2C_WeddingRoomStateChanged)msg;
        MyWeddingRoomData.m_IsRoomValid = recvMsg.m_IsValid;
    }

    private void OnPlayerMoveResult(GameMsgBase msg)
    {
        GameMsg_S2C_PlayerMoveTo recvMsg = (GameMsg_S2C_PlayerMoveTo)msg;
        // Moves apply only to players FindScenePlayer can find, and the position is set at once; a
        // notice for any other role is dropped.
        PlayerBase player = FindScenePlayer(recvMsg.m_RoleId);
        if (player != null)
        {
            player.transform.position = new Vector3(recvMsg.m_PosX, recvMsg.m_PosY, recvMsg.m_PosZ);
        }
    }

    private void OnPlayerMoveTypeResult(GameMsgBase msg)
    {
        GameMsg_S2C_PlayerMoveType recvMsg = (GameMsg_S2C_PlayerMoveType)msg;
        PlayerBase player = FindScenePlayer(recvMsg.m_RoleId);
        if (player != null)
        {
            player.PlayerMoveType = recvMsg.m_MoveType;
        }
    }

    private static PlayerBase FindScenePlayer(uint roleId)
    {
        // Searches the main player first, then amusement players, then dance group ceremony
        // players, and the first match wins; null means the role is in none of them, since
        // TryGetValue leaves player null on a miss.
        if (CommonLogicData.IsMainPlayer(roleId))
        {
            return CommonLogicData.MainPlayer;
        }
        PlayerBase player = AmusementData.GetAmusementPlayerById(roleId);
        if (player == null)
        {
            DanceGroupCeremonyData.m_DicCeremonyPlayer.TryGetValue(roleId, out player);
        }
        return player;
    }

    /// <summary>
    /// Counts RoomData.nCountDown down each second while the dancers download, until the match starts or the count is out.
    /// </summary>
    private IEnumerator PrepareRoomToMatch(int nCountDown)
    {
        RoomData.nCountDown = nCountDown;
        float fEndTime = Time.time + nCountDown;
        // The loop stops when RoomToMatch sets HasInMatch or the count reaches 0; a starting count
        // of 0 or less skips it entirely.
        while (!RoomData.HasInMatch && RoomData.nCountDown > 0)
        {
            yield return null;
            // The count is recomputed from a fixed end time instead of being decremented, so
            // uneven frame times cannot make it drift. Example: a count of 5 started at 10.0 s
            // ends at 15.0 s; at 12.3 s the remaining 2.7 rounds up to 3, and 0 is reached only at
            // 15.0 s.
            RoomData.nCountDown = Mathf.Max(0, (int)System.Math.Ceiling(fEndTime - Time.time));
        }
    }

    /// <summary>
    /// Waits out the prepare countdown so that every dancer starts together.
    /// </summary>
    private IEnumerator RoomToMatch(byte[] stageInfo, int nCountDown)
    {
        IEnumerator itor = null;
        // Setting HasInMatch first ends a running PrepareRoomToMatch on its next frame.
        RoomData.HasInMatch = true;
        RoomData.HasInEquip = false;

        // Waits the countdown in game time; a count of 0 or less does not wait.
        float fEndTime = Time.time + nCountDown;
        while (Time.time < fEndTime)
        {
            yield return null;
        }

        // The loading stage is shown before the other windows are destroyed, and it is removed
        // only once the match has loaded.
        MediaPlayerMgr.StopMusic();
        itor = LoadingStageMgr.Instance.ShowLoadingStage();
        while (itor.MoveNext()) yield return null;

        while (RoomData.IsCreatingRoom) yield return null;

        // By this point IsCreatingRoom has cleared, so room creation is over before every window
        // is destroyed.
        itor = UIMgr.DestoryAllUIAsync();
        while (itor.MoveNext()) yield return null;

        // Background downloads stop and the loading progress is set to 10 before the match starts
        // loading.
        WWWDownLoader.StopAll();
        LoadingMgr.RequestProgressMsg(10);
        itor = UIMgr.LoadMatch(stageInfo);
        while (itor.MoveNext()) yield return null;

        LoadingStageMgr.Instance.OnDestroyUI();
    }

    /// <summary>
    /// Only opens the recharge window; nothing is sent to the server.
    /// </summary>
    public static void RequestRecharge()
    {
        UIMgr.ShowUISync(UIFlag.ui_recharge);
    }
}
