namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// Asks for the CD-key activity state; no body.
    /// </summary>
    public class GameMsg_C2S_GetCDKeyInfo : GameMsgBase
    {
        public GameMsg_C2S_GetCDKeyInfo()
            : base(GameMsgType.MSG_C2S_GetCDKeyInfo)
        {
        }
    }
}
