/*
 * Decodes the player's lantern base state: five fixed scalars, then a ushort count followed by
 * that many zone briefs, each decoded by LanternInstanceZoneBriefInfo.doDecode. Every field is
 * taken from the same stream position, so the reads must keep the wire order.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// The player's lantern state: crystals, star dust, stars and the zones of the stage list.
    /// </summary>
    public class GameMsg_S2C_GetLanternBaseInfoResult : GameMsgBase
    {
        public int m_CurCrystalCount;
        public int m_CrystalTradeVipCurCount;
        /// <summary>
        /// The countdown arrives as a 32-bit float.
        /// </summary>
        public float m_CrystalCountdown;
        public int m_StarDustCount;
        public ushort m_StarCount;
        public List<LanternInstanceZoneBriefInfo> m_InstanceZoneList = new List<LanternInstanceZoneBriefInfo>();

        public GameMsg_S2C_GetLanternBaseInfoResult()
            : base(GameMsgType.MSG_S2C_GetLanternBaseInfoResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_CurCrystalCount = DataIn.GetInt();
            m_CrystalTradeVipCurCount = DataIn.GetInt();
            m_CrystalCountdown = DataIn.GetFloat();
            m_StarDustCount = DataIn.GetInt();
            m_StarCount = DataIn.GetUShort();
            // The count is a ushort, so at most 65535 zones can follow, and a count of zero skips
            // the loop.
            ushort count = DataIn.GetUShort();
            // NetworkMgr gets a fresh object from CreateMsg for every received message, so the
            // list starts empty and ends up holding the zones in wire order.
            for (int i = 0; i < count; ++i)
            {
                LanternInstanceZoneBriefInfo zone = new LanternInstanceZoneBriefInfo();
                zone.doDecode(DataIn);
                m_InstanceZoneList.Add(zone);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetLanternBaseInfoResult();
        }
    }
}
