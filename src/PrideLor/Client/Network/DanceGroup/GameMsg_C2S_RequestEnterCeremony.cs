namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks to enter the player's group ceremony room; it has no body.
    /// </summary>
    public class GameMsg_C2S_RequestEnterCeremony : GameMsgBase
    {
        public GameMsg_C2S_RequestEnterCeremony()
            : base(GameMsgType.MSG_C2S_RequestEnterCeremony)
        {
        }
    }
}
