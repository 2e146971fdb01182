/*
 * Decodes the star activity state: the star level, the current power, and a counted list of star
 * levels whose packets are open. The list is cleared before it is refilled, so decoding the same
 * instance twice does not mix old and new entries.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The dance group's star activity: its star level, power, and the star levels whose packets are opened.
    /// </summary>
    public class GameMsg_S2C_DanceGroupActivityStarGetInfoResult : GameMsgBase
    {
        public ushort m_nStarLevel;
        public uint m_nCurrentPowerValue;
        public List<ushort> m_openPacketList = new List<ushort>();

        public GameMsg_S2C_DanceGroupActivityStarGetInfoResult()
            : base(GameMsgType.MSG_S2C_DanceGroupActivityStarGetInfoResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nStarLevel = DataIn.GetUShort();
            m_nCurrentPowerValue = DataIn.GetUInt();
            m_openPacketList.Clear();
            // The count is an unsigned short, so at most 65535 levels follow, and a count of 0
            // leaves the list empty. For example, a count of 3 is followed by three unsigned
            // shorts.
            ushort packetCount = DataIn.GetUShort();
            for (int i = 0; i < packetCount; ++i)
            {
                m_openPacketList.Add(DataIn.GetUShort());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupActivityStarGetInfoResult();
        }
    }
}
