/*
 * Decodes one nearby player: role id, name, sex and two float coordinates, read in that order as
 * the wire layout.
 */
namespace PrideLor.Client.Network.Friend
{
    public class NearbyPlayer
    {
        public uint m_nRoleID;
        public string m_strRoleName = string.Empty;
        public byte m_nSex;
        public float m_fX;
        public float m_fY;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            m_nSex = DataIn.GetByte();
            // X comes before Y, the same order the client's own position message writes them.
            m_fX = DataIn.GetFloat();
            m_fY = DataIn.GetFloat();
        }
    }
}
