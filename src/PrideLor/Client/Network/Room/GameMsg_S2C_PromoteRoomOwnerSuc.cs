/*
 * Decodes a host change as six single bytes, the old host's part, seat and state, then the new
 * host's, then a length-prefixed password; CreateMsg gives the blank instance that doDecode fills.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The host passed to another member: the old host's part, seat and state, the new host's, and the room password.
    /// </summary>
    public class GameMsg_S2C_PromoteRoomOwnerSuc : GameMsgBase
    {
        public byte m_nOldHostType;
        public byte m_nOldHostPos;
        public byte m_nOldHostState;
        public byte m_nNewHostType;
        public byte m_nNewHostPos;
        public byte m_nNewHostState;
        /// <summary>
        /// Starts empty so the field is never null before doDecode runs.
        /// </summary>
        public string m_strRoomPwd = string.Empty;

        public GameMsg_S2C_PromoteRoomOwnerSuc()
            : base(GameMsgType.MSG_S2C_PromoteRoomHostSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The reads follow the wire order, and decoding always returns true, so swapping two
            // of them would give bytes to the wrong host with no error.
            m_nOldHostType = DataIn.GetByte();
            m_nOldHostPos = DataIn.GetByte();
            m_nOldHostState = DataIn.GetByte();
            m_nNewHostType = DataIn.GetByte();
            m_nNewHostPos = DataIn.GetByte();
            m_nNewHostState = DataIn.GetByte();
            m_strRoomPwd = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_PromoteRoomOwnerSuc();
        }
    }
}
