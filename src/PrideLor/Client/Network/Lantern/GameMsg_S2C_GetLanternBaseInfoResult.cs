namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// The lantern base info; the lantern data reads it whole.
    /// </summary>
    public class GameMsg_S2C_GetLanternBaseInfoResult : GameMsgBase
    {
        public GameMsg_S2C_GetLanternBaseInfoResult()
            : base(GameMsgType.MSG_S2C_GetLanternBaseInfoResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetLanternBaseInfoResult();
        }
    }
}
