namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// Asks for the account binding and activation state; no body.
    /// </summary>
    public class GameMsg_C2S_GetBindActivationInfo : GameMsgBase
    {
        public GameMsg_C2S_GetBindActivationInfo()
            : base(GameMsgType.MSG_C2S_GetBindActivationInfo)
        {
        }
    }
}
