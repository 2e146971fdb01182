namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks for the fairy land rank rules; it has no body.
    /// </summary>
    public class GameMsg_C2S_FairyLandRankConfig : GameMsgBase
    {
        public GameMsg_C2S_FairyLandRankConfig()
            : base(GameMsgType.MSG_C2S_FairyLandRankConfig)
        {
        }
    }
}
