/*
 * Decodes the answer to entering a ceremony: an error byte, then the room info only when the error
 * is 0. A protected constructor lets subclasses reuse this layout under another message type.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to an enter request: an error (0 none), then the room when it succeeded.
    /// </summary>
    public class GameMsg_S2C_EnterCeremonyRes : GameMsgBase
    {
        public byte m_nErrorType;
        public CeremonyRoomInfo m_CeremonyRoomInfo = new CeremonyRoomInfo();

        public GameMsg_S2C_EnterCeremonyRes()
            : base(GameMsgType.MSG_S2C_EnterCeremonyRes)
        {
        }

        protected GameMsg_S2C_EnterCeremonyRes(GameMsgType msgType)
            : base(msgType)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            // When the error is nonzero, no room data is read. m_CeremonyRoomInfo then keeps
            // whatever it already held, such as its freshly constructed state.
            if (m_nErrorType == 0)
            {
                m_CeremonyRoomInfo.doDecode(DataIn);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EnterCeremonyRes();
        }
    }
}
