namespace PrideLor.Client.Network.SignIn
{
    /// <summary>
    /// Asks for the player's sign-in state; no body.
    /// </summary>
    public class GameMsg_C2S_GetCheckInfo : GameMsgBase
    {
        public GameMsg_C2S_GetCheckInfo()
            : base(GameMsgType.MSG_C2S_GetCheckInfo)
        {
        }
    }
}
