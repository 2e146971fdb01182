namespace PrideLor.Client.Network.VIP
{
    /// <summary>
    /// Tells the server the player's UC VIP level and asks for its reward state.
    /// </summary>
    public class GameMsg_C2S_GetUCVIPStatue : GameMsgBase
    {
        public int level;

        public GameMsg_C2S_GetUCVIPStatue()
            : base(GameMsgType.MSG_C2S_GetUCVIPStatue)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(level);
            return true;
        }
    }
}
