namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The room again, sent whole to the players already in it: an error (0 none), then the room.
    /// </summary>
    public class GameMsg_S2C_RefreshCeremonyRes : GameMsgBase
    {
        public byte m_nErrorType;
        public CeremonyRoomInfo m_CeremonyRoomInfo = new CeremonyRoomInfo();

        public GameMsg_S2C_RefreshCeremonyRes()
            : base(GameMsgType.MSG_S2C_RefreshCeremonyRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            if (m_nErrorType == 0)
            {
                m_CeremonyRoomInfo.doDecode(DataIn);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefreshCeremonyRes();
        }
    }
}
