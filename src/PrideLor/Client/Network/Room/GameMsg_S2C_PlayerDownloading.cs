/*
 * Server notice of one room member's download progress: a uint role id, then a one-byte progress
 * value. Nothing here checks that the value stays within 0 to 100.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A room member's song download progress, in percent.
    /// </summary>
    public class GameMsg_S2C_PlayerDownloading : GameMsgBase
    {
        public uint m_nRoleID;
        public byte m_nProgress;

        public GameMsg_S2C_PlayerDownloading()
            : base(GameMsgType.MSG_S2C_PlayerDownloading)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_nProgress = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_PlayerDownloading();
        }
    }
}
