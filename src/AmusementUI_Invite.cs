using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Network.Amusement;
using UnityEngine;

/// <summary>
/// The invite panel of the amusement room: the players that may be invited.
/// </summary>
public class AmusementUI_Invite : MonoBehaviour
{
    public List<AmusementPlayer> m_Candidates = new List<AmusementPlayer>();

    /// <summary>
    /// Into the room: the online friends who are not in it.
    /// </summary>
    public void InitRoomInviteList()
    {
        m_Candidates.Clear();
        foreach (FriendInfo friend in FriendData.m_FriendList)
        {
            if (friend.m_nRoleID != AmusementData.m_MeInfo.m_RoleId && AmusementData.GetAmusementGuestById(friend.m_nRoleID) == null)
            {
                m_Candidates.Add(new AmusementPlayer { m_RoleId = friend.m_nRoleID, m_RoleName = friend.m_strRoleName, m_RoleSex = friend.m_nSex });
            }
        }
    }

    public void InitDeviceInviteAllList()
    {
        FillDeviceList(false);
    }

    public void InitDeviceInviteDiffSexList()
    {
        FillDeviceList(true);
    }

    /// <summary>
    /// A time capsule is buried with anyone in the room.
    /// </summary>
    public void InitDeviceInviteTimeEggList()
    {
        FillDeviceList(false);
    }

    /// <summary>
    /// Onto the local player's device: the other guests on no device, of the other sex when asked.
    /// </summary>
    private void FillDeviceList(bool diffSex)
    {
        m_Candidates.Clear();
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        byte mySex = (byte)(mainPlayer != null && mainPlayer.RoleAttr.IsBoy ? Sex_Type.Male : Sex_Type.Female);
        foreach (AmusementPlayer guest in AmusementData.m_GuestList)
        {
            if (guest.m_RoleId == AmusementData.m_MeInfo.m_RoleId || AmusementData.IsOnItem(guest.m_RoleId))
            {
                continue;
            }
            if (!diffSex || guest.m_RoleSex != mySex)
            {
                m_Candidates.Add(guest);
            }
        }
    }
}
