using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network.Player;

/// <summary>
/// The requests the windows make through the main logic.
/// </summary>
public partial class MainLogic : NetMonoBehaviour
{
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
