namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to inviting a player into the dance group.
    /// </summary>
    public enum EInviteDanceGroupMemberResult : ushort
    {
        EInviteDanceGroupMemberResult_Success = 0,
        EInviteDanceGroupMemberResult_InviteeHasGroup,
        EInviteDanceGroupMemberResult_MaxCount,
        EInviteDanceGroupMemberResult_InCD,
    }
}
