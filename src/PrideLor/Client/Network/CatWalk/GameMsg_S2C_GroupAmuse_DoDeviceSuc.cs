/*
 * Decodes a group amusement device action: the role id as a uint, the device id as a signed int,
 * then a bool read into m_bLeave.
 */
namespace PrideLor.Client.Network.CatWalk
{
    public class GameMsg_S2C_GroupAmuse_DoDeviceSuc : GameMsgBase
    {
        public uint m_nRoleID;
        /// <summary>
        /// The only signed id in this message, so doDecode reads it with GetInt rather than
        /// GetUInt.
        /// </summary>
        public int m_nDeviceID;
        public bool m_bLeave;

        public GameMsg_S2C_GroupAmuse_DoDeviceSuc()
            : base(GameMsgType.MSG_S2C_GroupAmuse_DoDeviceSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_nDeviceID = DataIn.GetInt();
            m_bLeave = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GroupAmuse_DoDeviceSuc();
        }
    }
}
