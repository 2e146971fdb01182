namespace PrideLor.Client.Logic.Lantern
{
    /// <summary>
    /// A friend's invitation to a lantern stage, as the invitation window shows it.
    /// </summary>
    public class LanternInviteData
    {
        public uint m_FriendId;
        public string m_FriendName = string.Empty;
        public bool m_IsVIP;
        public byte m_VIPLevel;
        public string m_ZoneName = string.Empty;
        public bool m_IsMainStage;
        public byte m_ZoneIndex;
        public byte m_StageIndex;
    }
}
