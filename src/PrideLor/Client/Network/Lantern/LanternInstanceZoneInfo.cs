/*
 * Decodes a zone: its index byte, then a ushort-counted list of stages, each a
 * LanternZoneStageInfo read in wire order.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Lantern
{
    public class LanternInstanceZoneInfo
    {
        public byte m_ZoneIndex;
        public List<LanternZoneStageInfo> m_StageList = new List<LanternZoneStageInfo>();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_ZoneIndex = DataIn.GetByte();
            // The list is cleared before the count is read, so it holds only this decode's stages,
            // and a count of 0 leaves it empty.
            m_StageList.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                LanternZoneStageInfo item = new LanternZoneStageInfo();
                item.doDecode(DataIn);
                m_StageList.Add(item);
            }
        }
    }
}
