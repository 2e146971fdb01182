namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The ceremony could not start; the error names the reason.
    /// </summary>
    public class GameMsg_S2C_StartCeremonyFail : GameMsgBase
    {
        public byte m_nErrorType;

        public GameMsg_S2C_StartCeremonyFail()
            : base(GameMsgType.MSG_S2C_StartCeremonyFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_StartCeremonyFail();
        }
    }
}
