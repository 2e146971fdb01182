namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Tells the server the boss guide has been seen; it has no body.
    /// </summary>
    public class GameMsg_C2S_CompleteBigMamaGuide : GameMsgBase
    {
        public GameMsg_C2S_CompleteBigMamaGuide()
            : base(GameMsgType.MSG_C2S_CompleteBigMamaGuide)
        {
        }
    }
}
