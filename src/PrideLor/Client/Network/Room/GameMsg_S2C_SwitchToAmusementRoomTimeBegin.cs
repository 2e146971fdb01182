namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The countdown before the room moves to the amusement scene starts.
    /// </summary>
    public class GameMsg_S2C_SwitchToAmusementRoomTimeBegin : GameMsgBase
    {
        public int m_CountDownTime;

        public GameMsg_S2C_SwitchToAmusementRoomTimeBegin()
            : base(GameMsgType.MSG_S2C_SwitchToAmusementRoomTimeBegin)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_CountDownTime = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SwitchToAmusementRoomTimeBegin();
        }
    }
}
