namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to inviting a player into the dance group.
    /// </summary>
    public enum EInviteDanceGroupMemberResult : ushort
    {
        EInviteDanceGroupMemberResult_InviteeHasGroup = 1,
        EInviteDanceGroupMemberResult_MaxCount,
        EInviteDanceGroupMemberResult_InCD,
    }
}
