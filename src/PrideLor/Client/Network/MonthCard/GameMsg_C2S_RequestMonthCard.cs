namespace PrideLor.Client.Network.MonthCard
{
    /// <summary>
    /// Asks for the player's month cards; no body.
    /// </summary>
    public class GameMsg_C2S_RequestMonthCard : GameMsgBase
    {
        public GameMsg_C2S_RequestMonthCard()
            : base(GameMsgType.MSG_C2S_RequestMonthCard)
        {
        }
    }
}
