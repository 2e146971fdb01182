namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The countdown before the amusement scene moves to the room starts.
    /// </summary>
    public class GameMsg_S2C_SwitchToRoomTimeBegin : GameMsgBase
    {
        public int m_CountDownTime;

        public GameMsg_S2C_SwitchToRoomTimeBegin()
            : base(GameMsgType.MSG_S2C_SwitchToRoomTimeBegin)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_CountDownTime = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SwitchToRoomTimeBegin();
        }
    }
}
