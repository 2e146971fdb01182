using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network.Login;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Network.SystemSetting;
using UnityEngine;

/// <summary>
/// The main logic's members that its other parts use: entering the world with the role the server sent, and the requests the windows make.
/// </summary>
public partial class MainLogic : NetMonoBehaviour
{
    /// <summary>
    /// Keeps the role message's data where the rest of the client reads it: the role's attributes and the server's switches.
    /// </summary>
    private static void _SyncExtraData(GameMsg_S2C_CreateRoleSuc role)
    {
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
        DontDestroyOnLoad(go);
        PlayerBase mainPlayer = go.AddComponent<PlayerBase>();
        mainPlayer.RoleAttr = RoleData.m_MainRoleAttr;
        mainPlayer.RoleItem = new PlayerItem();
        CommonLogicData.MainPlayer = mainPlayer;
        Debug.Log("CreateRoleSuc step 2: enter the world as " + role.m_strRoleName + ".");

        IEnumerator itor = BackToWorld(UIFlag.ui_world, new BackToWorldData());
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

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
}
