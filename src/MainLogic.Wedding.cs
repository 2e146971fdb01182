using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Wedding;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Network.Wedding;
using UnityEngine;

/// <summary>
/// The wedding room answers, and the moves of the players in a scene.
/// </summary>
public partial class MainLogic : NetMonoBehaviour
{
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
        MyWeddingRoomData.m_DicRoomPlayer.Clear();
        foreach (WeddingRoomPlayer player in recvMsg.m_PlayerList)
        {
            MyWeddingRoomData.m_DicRoomPlayer[player.m_RoleId] = player;
        }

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
        MyWeddingRoomData.m_DicRoomPlayer[recvMsg.m_PlayerInfo.m_RoleId] = recvMsg.m_PlayerInfo;
    }

    private void QuitWeddingPlayer(GameMsgBase msg)
    {
        GameMsg_S2C_QuitWeddingPlayer recvMsg = (GameMsg_S2C_QuitWeddingPlayer)msg;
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
}
