namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks to buy more fairy land challenge times; it has no body.
    /// </summary>
    public class GameMsg_C2S_FairyLandBuyChallengeTimes : GameMsgBase
    {
        public GameMsg_C2S_FairyLandBuyChallengeTimes()
            : base(GameMsgType.MSG_C2S_FairyLandBuyChallengeTimes)
        {
        }
    }
}
