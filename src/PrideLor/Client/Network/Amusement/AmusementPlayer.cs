namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// A guest of the amusement room: its role, where it stood before using a device, whether it invited its partner.
    /// </summary>
    public class AmusementPlayer
    {
        public uint m_RoleId;
        public string m_RoleName = string.Empty;
        public byte m_RoleSex;
        public float m_fPosX;
        public float m_fPosY;
        public float m_fPosZ;
        public float m_fOrient;
        public bool m_IsInviter;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
            m_RoleName = DataIn.GetPerfixString();
            m_RoleSex = DataIn.GetByte();
            m_fPosX = DataIn.GetFloat();
            m_fPosY = DataIn.GetFloat();
            m_fPosZ = DataIn.GetFloat();
            m_fOrient = DataIn.GetFloat();
            m_IsInviter = DataIn.GetBool();
        }
    }
}
