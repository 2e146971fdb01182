/*
 * Decodes battle records nested three levels deep and encodes the paged request for them.
 * TShowRecord reads a flag, a winning group ID and a count of groups. Each TShowRecordGroup reads
 * its players, a role ID to name map and its rounds. Each TShowRecordRound reads a score, per-role
 * clothing and per-role step scores. Every collection is prefixed with a ushort count and stays
 * null when that count is zero, so readers must check for null. GameMsg_C2S_TShow_GetRecordList
 * writes page and count as two uints.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    public class TShowRecordRound {
        public float m_nScore;
        public Dictionary<uint, TShowClothGroup> m_dicRoleClothes;
        public Dictionary<uint, Dictionary<byte, byte>> m_dicRoleScore;
        public TShowRecordRound() {
        }

        public void doDecode(NetReadBuffer DataIn) {
            m_nScore = DataIn.GetFloat();
            ushort len = DataIn.GetUShort();
            if (len > 0) {
                m_dicRoleClothes = new Dictionary<uint, TShowClothGroup>();
                for (int i = 0; i < len; ++i) {
                    uint roleid = DataIn.GetUInt();
                    TShowClothGroup cloth = new TShowClothGroup();
                    cloth.doDecode(DataIn);
                    // Dictionary.Add throws on a repeated role ID, which aborts the rest of the
                    // decode and leaves later fields unread.
                    m_dicRoleClothes.Add(roleid, cloth);
                }
            }
            len = DataIn.GetUShort();
            if (len > 0) {
                m_dicRoleScore = new Dictionary<uint, Dictionary<byte, byte>>();
                for (int i = 0; i < len; ++i) {
                    uint roleid = DataIn.GetUInt();
                    // A role whose step count is zero is still added, with a null inner map as its
                    // value.
                    Dictionary<byte, byte> dicrolescore = null;
                    ushort subLen = DataIn.GetUShort();
                    if (subLen > 0) {
                        dicrolescore = new Dictionary<byte, byte>();
                        for (int j = 0; j < subLen; ++j) {
                            // Each inner entry is two bytes, a step key then its score, so both
                            // are limited to 0 to 255.
                            byte step = DataIn.GetByte();
                            byte step_sco = DataIn.GetByte();
                            dicrolescore.Add(step, step_sco);
                        }
                    }
                    m_dicRoleScore.Add(roleid, dicrolescore);
                }
            }
        }
    }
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
                    // Filled in step with m_listPlayersID, so both lists share indexes.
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
    public class TShowRecord {
        public bool m_bRandom;
        public uint m_nWinGroup;
        public Dictionary<uint, TShowRecordGroup> m_dicGroups;
        public TShowRecord() {
        }

        public void doDecode(NetReadBuffer DataIn) {
            m_bRandom = DataIn.GetBool();
            m_nWinGroup = DataIn.GetUInt();
            ushort len = DataIn.GetUShort();
            if (len > 0) {
                m_dicGroups = new Dictionary<uint, TShowRecordGroup>();
                for (int i = 0; i < len; ++i) {
                    // The group ID is read before the group's own doDecode, which then reads a
                    // second ID into m_nDanceGroupID.
                    uint id = DataIn.GetUInt();
                    TShowRecordGroup group = new TShowRecordGroup();
                    group.doDecode(DataIn);
                    m_dicGroups.Add(id, group);
                }
            }
        }
    }
    public class GameMsg_C2S_TShow_GetRecordList : GameMsgBase {
        public uint m_nPage;
        public uint m_nCount;
        public GameMsg_C2S_TShow_GetRecordList()
            : base(GameMsgType.MSG_C2S_TShow_GetRecordList) {
        }

        /// <summary>
        /// Page then count, with no length or tag, so field order is the whole wire layout.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut) {
            DataOut.PutUInt(m_nPage);
            DataOut.PutUInt(m_nCount);
            return true;
        }
    }
}
