namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The daily reset of the fairy land challenge times; it has no body.
    /// </summary>
    public class GameMsg_S2C_FairyResetZero : GameMsgBase
    {

        public GameMsg_S2C_FairyResetZero()
            : base(GameMsgType.MSG_S2C_FairyLandResetZero)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FairyResetZero();
        }
    }
}
