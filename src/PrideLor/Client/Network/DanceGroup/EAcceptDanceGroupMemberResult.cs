namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to accepting a dance group invitation.
    /// </summary>
    public enum EAcceptDanceGroupMemberResult : ushort
    {
        EAcceptDanceGroupMemberResult_Success = 0,
        EAcceptDanceGroupMemberResult_GroupNotExist,
        EAcceptDanceGroupMemberResult_MaxCount,
        EAcceptDanceGroupMemberResult_HasGroup,
    }
}
