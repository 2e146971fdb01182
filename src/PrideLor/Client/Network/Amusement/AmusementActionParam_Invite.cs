using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// Invites a player to the device item the local player is on.
    /// </summary>
    public class AmusementActionParam_Invite : AmusementActionParam
    {
        public uint m_RoleID;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.InviteDevice; }
        }

        public override void doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleID);
        }

        public override void doDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
        }
    }
}
