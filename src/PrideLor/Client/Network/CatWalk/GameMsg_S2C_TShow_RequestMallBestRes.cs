/*
 * Decodes the mall's best items as a map from cloth position byte to an unsigned 32-bit value,
 * rebuilt on every decode.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The mall's best items for the show: item type by cloth position.
    /// </summary>
    public class GameMsg_S2C_TShow_RequestMallBestRes : GameMsgBase
    {
        public Dictionary<byte, uint> m_dicMallBest = new Dictionary<byte, uint>();

        public GameMsg_S2C_TShow_RequestMallBestRes()
            : base(GameMsgType.MSG_S2C_TShow_RequestMallBestRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Cleared first so a reused instance does not keep positions from an earlier message.
            m_dicMallBest.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                byte nPos = DataIn.GetByte();
                // A repeated position overwrites the earlier entry: positions 3 and 3 with values
                // 10 and 20 leave only 3→20, so the map can hold fewer entries than count.
                m_dicMallBest[nPos] = DataIn.GetUInt();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_RequestMallBestRes();
        }
    }
}
