namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// A lantern stage is over; the lantern data reads it whole.
    /// </summary>
    public class GameMsg_S2C_LanternStageEnd : GameMsgBase
    {
        public GameMsg_S2C_LanternStageEnd()
            : base(GameMsgType.MSG_S2C_LanternStageEnd)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_LanternStageEnd();
        }
    }
}
