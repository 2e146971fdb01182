/*
 * Decodes the player's lantern rank as a signed int, then the best zone and best stage as single
 * bytes, six bytes in all.
 */
namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// The player's lantern rank, best zone and best stage.
    /// </summary>
    public class GameMsg_S2C_RefreshMyLanternRank : GameMsgBase
    {
        public int m_MyRank;
        public byte m_MyBestZone;
        public byte m_MyBestStage;

        public GameMsg_S2C_RefreshMyLanternRank()
            : base(GameMsgType.MSG_S2C_RefreshMyLanternRank)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The rank is signed, so the value read can be negative; no value is treated specially
            // here.
            m_MyRank = DataIn.GetInt();
            m_MyBestZone = DataIn.GetByte();
            m_MyBestStage = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefreshMyLanternRank();
        }
    }
}
