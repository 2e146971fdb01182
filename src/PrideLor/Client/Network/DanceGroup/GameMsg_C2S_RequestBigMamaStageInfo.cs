namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks for the boss stage info; it has no body.
    /// </summary>
    public class GameMsg_C2S_RequestBigMamaStageInfo : GameMsgBase
    {
        public GameMsg_C2S_RequestBigMamaStageInfo()
            : base(GameMsgType.MSG_C2S_RequestBigMamaStageInfo)
        {
        }
    }
}
