namespace PrideLor.Client.Network.TimeEgg
{
    /// <summary>
    /// A time capsule the player buried with a partner in a scene, and when it may be opened (0: now).
    /// </summary>
    public class TimeEggInfo
    {
        public uint m_SceneID;
        public uint m_EndTime;
        public uint m_CoupleRoleID;
        public string m_CoupleRoleName = string.Empty;
    }
}
