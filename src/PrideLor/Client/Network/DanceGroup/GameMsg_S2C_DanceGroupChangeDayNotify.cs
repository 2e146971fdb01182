namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The dance group's records at the change of day, in the form of the records answer.
    /// </summary>
    public class GameMsg_S2C_DanceGroupChangeDayNotify : GameMsg_S2C_DanceGroupGetRecrodsResult
    {
        public GameMsg_S2C_DanceGroupChangeDayNotify()
            : base(GameMsgType.MSG_S2C_DanceGroupChangeDayNotify)
        {
        }

        public static new GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupChangeDayNotify();
        }
    }
}
