namespace PrideLor.Client.Common
{
    /// <summary>
    /// A carpool invite waiting in the message box: the vehicle, the inviter and the scene.
    /// </summary>
    public class VehicleInviteInfo
    {
        public uint m_nVehicleID;
        public uint m_nInviteID;
        public string m_strInviteName = string.Empty;
        public uint m_nSceneID;
    }
}
