using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Network.Amusement;
using UnityEngine;

/// <summary>
/// The invite panel of the amusement room: the players that may be invited, a row each, whose tap chooses them.
/// </summary>
public class AmusementUI_Invite : MonoBehaviour
{
    [SerializeField]
    private AmusementUI_Control m_Control;
    [SerializeField]
    private Transform m_Grid;

    public List<AmusementPlayer> m_Candidates = new List<AmusementPlayer>();
    private List<uint> m_Chosen = new List<uint>();
    private bool m_OnDevice;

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
        ShowCandidates(false);
    }

    public void InitDeviceInviteAllList()
    {
        FillDeviceList(InviteType.All);
    }

    public void InitDeviceInviteSameSexList()
    {
        FillDeviceList(InviteType.Same);
    }

    public void InitDeviceInviteDiffSexList()
    {
        FillDeviceList(InviteType.Opposite);
    }

    /// <summary>
    /// A time capsule is buried with anyone in the room.
    /// </summary>
    public void InitDeviceInviteTimeEggList()
    {
        FillDeviceList(InviteType.All);
    }

    /// <summary>
    /// Onto the local player's device: the other guests on no device, of the sex the device asks for.
    /// </summary>
    private void FillDeviceList(InviteType inviteType)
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
            if (inviteType == InviteType.All || (guest.m_RoleSex == mySex) == (inviteType == InviteType.Same))
            {
                m_Candidates.Add(guest);
            }
        }
        ShowCandidates(true);
    }

    private void ShowCandidates(bool onDevice)
    {
        m_OnDevice = onDevice;
        m_Chosen.Clear();
        foreach (Transform child in m_Grid)
        {
            Destroy(child.gameObject);
        }
        foreach (AmusementPlayer candidate in m_Candidates)
        {
            GameObject go = new GameObject(candidate.m_RoleId.ToString());
            go.transform.parent = m_Grid;
            go.AddComponent<UILabel>().text = candidate.m_RoleName;
            UIButtonMessage button = go.AddComponent<UIButtonMessage>();
            button.target = gameObject;
            button.functionName = "OnClickCandidate";
        }
    }

    // A second tap takes the choice back.
    private void OnClickCandidate(GameObject go)
    {
        uint roleID = uint.Parse(go.name);
        if (!m_Chosen.Remove(roleID))
        {
            m_Chosen.Add(roleID);
        }
    }

    private void OnClickInvite()
    {
        if (m_OnDevice)
        {
            m_Chosen.ForEach(m_Control.RequestInviteDevice);
        }
        else
        {
            m_Control.RequestInvitePlayer(m_Chosen);
        }
        gameObject.SetActive(false);
    }
}
