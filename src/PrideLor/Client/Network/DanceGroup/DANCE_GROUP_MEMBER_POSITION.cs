namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A member's post in the dance group, as in DanceGroupMember.m_nTitle.
    /// </summary>
    public enum DANCE_GROUP_MEMBER_POSITION : byte
    {
        TYPE_NORMALMEMBER = 0,
    }
}
