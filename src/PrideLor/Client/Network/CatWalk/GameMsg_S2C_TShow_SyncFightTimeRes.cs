/*
 * Decodes the contest's stage byte, then the server's current time and the fight time, both
 * unsigned 32-bit, in that order.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The contest state, the server time and the fight time.
    /// </summary>
    public class GameMsg_S2C_TShow_SyncFightTimeRes : GameMsgBase
    {
        public byte m_nStage;
        public uint m_nNow;
        public uint m_nFightTime;

        public GameMsg_S2C_TShow_SyncFightTimeRes()
            : base(GameMsgType.MSG_S2C_TShow_SyncFightTimeRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nStage = DataIn.GetByte();
            // Read before m_nFightTime; both have the same width, so swapping the reads would swap
            // the values silently.
            m_nNow = DataIn.GetUInt();
            m_nFightTime = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_SyncFightTimeRes();
        }
    }
}
