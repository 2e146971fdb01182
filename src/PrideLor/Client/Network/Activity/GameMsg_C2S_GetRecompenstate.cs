namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// Asks for the compensation the server offers.
    /// </summary>
    public class GameMsg_C2S_GetRecompenstate : GameMsgBase
    {
        public GameMsg_C2S_GetRecompenstate()
            : base(GameMsgType.MSG_C2S_GetRecompenstate)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
}
