namespace PrideLor.Client.Network
{
    /// <summary>
    /// Made by NetworkMgr when a connect attempt ends.
    /// </summary>
    public class GAMEMSG_SYSTEM_connect : GameMsgBase
    {
        public bool m_bSucceed;

        public GAMEMSG_SYSTEM_connect()
            : base(GameMsgType.MSG_SYSTEM_Connect)
        {
        }
    }
}
