namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// Asks to go to the lantern world; the server answers with the lantern base info.
    /// </summary>
    public class GameMsg_C2S_GetLanternBaseInfo : GameMsgBase
    {
        public GameMsg_C2S_GetLanternBaseInfo()
            : base(GameMsgType.MSG_C2S_GetLanternBaseInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
}
