using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    /// <summary>
    /// One group's side of a recorded fight. The player ids and flags are filled in step, so index
    /// i in both lists is the same player.
    /// </summary>
    public class TShowRecordGroup {
        public uint m_nDanceGroupID;
        public List<uint> m_listPlayersID;
        public List<bool> m_listPlayersIsBody;
        public Dictionary<uint, string> m_dicNames;
        public List<TShowRecordRound> m_listRounds;

        public TShowRecordGroup() {
        }
        public void doDecode(NetReadBuffer DataIn) {
            m_nDanceGroupID = DataIn.GetUInt();
            ushort len = DataIn.GetUShort();
            if (len > 0) {
                m_listPlayersID = new List<uint>();
                m_listPlayersIsBody = new List<bool>();
                for (int i = 0; i < len; ++i) {
                    m_listPlayersID.Add(DataIn.GetUInt());
                    // Only byte 1 reads as true.
                    m_listPlayersIsBody.Add(DataIn.GetByte() == 1);
                }
            }
            len = DataIn.GetUShort();
            if (len > 0) {
                m_dicNames = new Dictionary<uint, string>();
                for (int i = 0; i < len; ++i) {
                    uint roleid = DataIn.GetUInt();
                    string name = DataIn.GetPerfixString();
                    m_dicNames.Add(roleid, name);
                }
            }
            // Rounds are decoded in place and nest clothes and score maps. Every level must read
            // its exact bytes for the next round to line up.
            len = DataIn.GetUShort();
            if (len > 0) {
                m_listRounds = new List<TShowRecordRound>();
                for (int i = 0; i < len; ++i) {
                    TShowRecordRound round = new TShowRecordRound();
                    round.doDecode(DataIn);
                    m_listRounds.Add(round);
                }
            }
        }
    }
}
