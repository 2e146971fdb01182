using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    /// <summary>
    /// A whole recorded fight. Each group is keyed by the id read just before its body. That key is
    /// a separate value from the m_nDanceGroupID the group decodes itself.
    /// </summary>
    public class TShowRecord {
        public uint m_nWinGroup;
        public Dictionary<uint, TShowRecordGroup> m_dicGroups;
        public TShowRecord() {
        }

        public void doDecode(NetReadBuffer DataIn) {
            DataIn.GetBool();
            m_nWinGroup = DataIn.GetUInt();
            // A zero group count leaves m_dicGroups null, and a repeated id throws from
            // Dictionary.Add.
            ushort len = DataIn.GetUShort();
            if (len > 0) {
                m_dicGroups = new Dictionary<uint, TShowRecordGroup>();
                for (int i = 0; i < len; ++i) {
                    uint id = DataIn.GetUInt();
                    TShowRecordGroup group = new TShowRecordGroup();
                    group.doDecode(DataIn);
                    m_dicGroups.Add(id, group);
                }
            }
        }
    }
}
