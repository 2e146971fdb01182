namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks for the boss reward of the group; it has no body.
    /// </summary>
    public class GameMsg_C2S_RequestGetBigMamaReward : GameMsgBase
    {
        public GameMsg_C2S_RequestGetBigMamaReward()
            : base(GameMsgType.MSG_C2S_RequestGetBigMamaReward)
        {
        }
    }
}
