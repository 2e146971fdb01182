namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The request for my dance group was answered.
    /// </summary>
    public class GameMsg_S2C_RequestMyDanceGroupResult : GameMsgBase
    {
        public GameMsg_S2C_RequestMyDanceGroupResult()
            : base(GameMsgType.MSG_S2C_RequestMyDanceGroupResult)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestMyDanceGroupResult();
        }
    }
}
