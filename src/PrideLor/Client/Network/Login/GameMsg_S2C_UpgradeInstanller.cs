namespace PrideLor.Client.Network.Login
{
    /// <summary>
    /// A new installer is to be downloaded.
    /// </summary>
    public class GameMsg_S2C_UpgradeInstanller : GameMsgBase
    {
        public GameMsg_S2C_UpgradeInstanller()
            : base(GameMsgType.MSG_S2C_UpgradeInstanller)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpgradeInstanller();
        }
    }
}
