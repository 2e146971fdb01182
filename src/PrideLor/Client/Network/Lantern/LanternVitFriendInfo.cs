namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// A friend who gave vit: role id, name and the vit given.
    /// </summary>
    public class LanternVitFriendInfo
    {
        public uint m_nFriendRoleID;
        public string m_UserName = string.Empty;
        public int m_nGetVitNum;
    }
}
