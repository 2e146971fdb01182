namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to accepting a dance group invitation.
    /// </summary>
    public enum EAcceptDanceGroupMemberResult : ushort
    {
        EAcceptDanceGroupMemberResult_GroupNotExist = 1,
        EAcceptDanceGroupMemberResult_MaxCount,
        EAcceptDanceGroupMemberResult_HasGroup,
    }
}
