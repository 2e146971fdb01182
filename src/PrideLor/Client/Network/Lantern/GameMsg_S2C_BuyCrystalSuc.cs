/*
 * Decodes a successful crystal purchase: the current crystal count, then the VIP trade count, as
 * two little-endian ushorts read in that order.
 */
namespace PrideLor.Client.Network.Lantern
{
    public class GameMsg_S2C_BuyCrystalSuc : GameMsgBase
    {
        public ushort m_CurCrystal;
        public ushort m_CrystalTradeVipCurCount;

        public GameMsg_S2C_BuyCrystalSuc()
            : base(GameMsgType.MSG_S2C_BuyCrystalSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Both counts are 16 bits here, while the base-info message carries the same counts as
            // 32-bit ints.
            m_CurCrystal = DataIn.GetUShort();
            m_CrystalTradeVipCurCount = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_BuyCrystalSuc();
        }
    }
}
