/*
 * Decodes an exchanged piece reward: a one-byte reward index, then a 32-bit piece count, five
 * bytes read in all.
 */
namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// A piece reward was exchanged: its index and the pieces left.
    /// </summary>
    public class GameMsg_S2C_ExchangePieceRewardSuc : GameMsgBase
    {
        public byte m_RewardIndex;
        public int m_PieceCount;

        public GameMsg_S2C_ExchangePieceRewardSuc()
            : base(GameMsgType.MSG_S2C_ExchangePieceRewardSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RewardIndex = DataIn.GetByte();
            // The count is read as a signed 32-bit int with no range check and kept exactly as
            // sent.
            m_PieceCount = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ExchangePieceRewardSuc();
        }
    }
}
