namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A change of the boss event's state: 0 ended, 1 open, 2 boss beaten.
    /// </summary>
    public class GameMsg_S2C_NoticeBigMamaState : GameMsgBase
    {
        public byte m_nState;

        public GameMsg_S2C_NoticeBigMamaState()
            : base(GameMsgType.MSG_S2C_NoticeBigMamaState)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nState = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NoticeBigMamaState();
        }
    }
}
