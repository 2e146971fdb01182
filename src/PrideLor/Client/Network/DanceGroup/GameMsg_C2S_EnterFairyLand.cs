namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks to go to the dance group fairy land; it has no body.
    /// </summary>
    public class GameMsg_C2S_EnterFairyLand : GameMsgBase
    {
        public GameMsg_C2S_EnterFairyLand()
            : base(GameMsgType.MSG_C2S_EnterFairyLand)
        {
        }
    }
}
