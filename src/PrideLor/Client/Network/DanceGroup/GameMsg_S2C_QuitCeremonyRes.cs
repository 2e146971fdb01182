using PrideLor.Client.Common;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The player has left the ceremony room: error, how (0 by own choice), who kicked, and where to.
    /// </summary>
    public class GameMsg_S2C_QuitCeremonyRes : GameMsgBase
    {
        public byte m_nErrorType;
        public byte m_nQuitType;
        public uint m_nKickerID;
        public ECeremonyRoomQuitTo m_QuitTo;

        public GameMsg_S2C_QuitCeremonyRes()
            : base(GameMsgType.MSG_S2C_QuitCeremonyRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            m_nQuitType = DataIn.GetByte();
            m_nKickerID = DataIn.GetUInt();
            m_QuitTo = (ECeremonyRoomQuitTo)DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuitCeremonyRes();
        }
    }
}
