using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    /// <summary>
    /// One round of a recorded fight: a score, clothes per role, and for each role a map of byte
    /// keys to byte scores.
    /// </summary>
    public class TShowRecordRound {
        public Dictionary<uint, TShowClothGroup> m_dicRoleClothes;
        public Dictionary<uint, Dictionary<byte, byte>> m_dicRoleScore;
        public TShowRecordRound() {
        }

        public void doDecode(NetReadBuffer DataIn) {
            DataIn.GetFloat();
            // A zero count leaves m_dicRoleClothes null; the same holds for m_dicRoleScore below.
            ushort len = DataIn.GetUShort();
            if (len > 0) {
                m_dicRoleClothes = new Dictionary<uint, TShowClothGroup>();
                for (int i = 0; i < len; ++i) {
                    uint roleid = DataIn.GetUInt();
                    TShowClothGroup cloth = new TShowClothGroup();
                    cloth.doDecode(DataIn);
                    m_dicRoleClothes.Add(roleid, cloth);
                }
            }
            len = DataIn.GetUShort();
            if (len > 0) {
                m_dicRoleScore = new Dictionary<uint, Dictionary<byte, byte>>();
                for (int i = 0; i < len; ++i) {
                    uint roleid = DataIn.GetUInt();
                    // A role with no entries is still added, with a null inner map. A lookup can
                    // therefore find the role and still get null.
                    Dictionary<byte, byte> dicrolescore = null;
                    ushort subLen = DataIn.GetUShort();
                    if (subLen > 0) {
                        dicrolescore = new Dictionary<byte, byte>();
                        for (int j = 0; j < subLen; ++j) {
                            byte step = DataIn.GetByte();
                            byte step_sco = DataIn.GetByte();
                            // A repeated key within one role throws from Dictionary.Add.
                            dicrolescore.Add(step, step_sco);
                        }
                    }
                    m_dicRoleScore.Add(roleid, dicrolescore);
                }
            }
        }
    }
}
