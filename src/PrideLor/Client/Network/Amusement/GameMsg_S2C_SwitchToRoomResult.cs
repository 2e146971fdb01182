namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The answer to switching the room back to a dance room (0: done).
    /// </summary>
    public class GameMsg_S2C_SwitchToRoomResult : GameMsgBase
    {
        public byte m_ErrorCode;

        public GameMsg_S2C_SwitchToRoomResult()
            : base(GameMsgType.MSG_S2C_SwitchToRoomResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ErrorCode = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SwitchToRoomResult();
        }
    }
}
