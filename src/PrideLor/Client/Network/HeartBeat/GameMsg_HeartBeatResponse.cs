namespace PrideLor.Client.Network.HeartBeat
{
    /// <summary>
    /// Answers the server's heartbeat request; no body.
    /// </summary>
    public class GameMsg_HeartBeatResponse : GameMsgBase
    {
        public GameMsg_HeartBeatResponse()
            : base(GameMsgType.MSG_ACCOUNT_HeartBeatResponse)
        {
        }
    }
}
