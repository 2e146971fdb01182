namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// The client is asked to show the rating prompt.
    /// </summary>
    public class GameMsg_S2C_PushRatingNotification : GameMsgBase
    {
        public GameMsg_S2C_PushRatingNotification()
            : base(GameMsgType.MSG_S2C_PushRatingNotification)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_PushRatingNotification();
        }
    }
}
