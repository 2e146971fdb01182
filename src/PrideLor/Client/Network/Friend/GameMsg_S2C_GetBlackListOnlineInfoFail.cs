namespace PrideLor.Client.Network.Friend
{
    /// <summary>
    /// The black list's online info could not be got.
    /// </summary>
    public class GameMsg_S2C_GetBlackListOnlineInfoFail : GameMsgBase
    {
        public GameMsg_S2C_GetBlackListOnlineInfoFail()
            : base(GameMsgType.MSG_S2C_GetBlackListOnlineInfoFail)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetBlackListOnlineInfoFail();
        }
    }
}
