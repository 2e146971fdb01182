namespace PrideLor.Client.Network.HeartBeat
{
    /// <summary>
    /// The server asks whether the client is still there; no body.
    /// </summary>
    public class GameMsg_HeartBeatRequest : GameMsgBase
    {
        public GameMsg_HeartBeatRequest()
            : base(GameMsgType.MSG_ACCOUNT_HeartBeatRequest)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_HeartBeatRequest();
        }
    }
}
