namespace PrideLor.Client.Network.Login
{
    /// <summary>
    /// Tells the server the player logs out, so it closes the connection; no body.
    /// </summary>
    public class GameMsg_C2S_PlayerLogout : GameMsgBase
    {
        public GameMsg_C2S_PlayerLogout()
            : base(GameMsgType.MSG_C2S_PlayerLogout)
        {
        }
    }
}
