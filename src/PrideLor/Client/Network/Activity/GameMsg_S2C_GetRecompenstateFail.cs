namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The compensation could not be taken.
    /// </summary>
    public class GameMsg_S2C_GetRecompenstateFail : GameMsgBase
    {
        public GameMsg_S2C_GetRecompenstateFail()
            : base(GameMsgType.MSG_S2C_GetRecompenstateFail)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetRecompenstateFail();
        }
    }
}
