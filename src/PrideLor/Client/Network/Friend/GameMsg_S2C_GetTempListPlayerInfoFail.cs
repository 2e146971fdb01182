namespace PrideLor.Client.Network.Friend
{
    /// <summary>
    /// The recent players' online info could not be got.
    /// </summary>
    public class GameMsg_S2C_GetTempListPlayerInfoFail : GameMsgBase
    {
        public GameMsg_S2C_GetTempListPlayerInfoFail()
            : base(GameMsgType.MSG_S2C_GetTempListPlayerInfoFail)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetTempListPlayerInfoFail();
        }
    }
}
