namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to leaving or dismissing the dance group; 0 is success.
    /// </summary>
    public class GameMsg_S2C_ExitDanceGroupResult : GameMsgBase
    {
        public ushort m_nResult;

        public GameMsg_S2C_ExitDanceGroupResult()
            : base(GameMsgType.MSG_S2C_ExitDanceGroupResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nResult = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ExitDanceGroupResult();
        }
    }
}
