/*
 * Decodes the start-of-fight message: the room ID and the two group IDs, then team A's members,
 * team B's members and a role ID to name map, each count-prefixed. Members arrive as ID and
 * sex-flag pairs split into parallel lists, so index i of m_listTeamAID and m_listTeamASex
 * describes one member.
 */
using System;
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_StartFighting : GameMsgBase {
        public UInt32 m_nFightRoomID;
        public UInt32 m_nDanceGroupA;
        public UInt32 m_nDanceGroupB;
        public List<uint> m_listTeamAID;
        public List<bool> m_listTeamASex;
        public List<uint> m_listTeamBID;
        public List<bool> m_listTeamBSex;
        public Dictionary<uint, string> m_dicIDtoName;

        public GameMsg_S2C_TShow_StartFighting()
            : base(GameMsgType.MSG_S2C_TShow_StartFighting) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            m_nFightRoomID = DataIn.GetUInt();
            m_nDanceGroupA = DataIn.GetUInt();
            m_nDanceGroupB = DataIn.GetUInt();

            ushort listlen = DataIn.GetUShort();
            // An empty team leaves both of its lists null rather than empty.
            if (listlen > 0) {
                m_listTeamAID = new List<uint>();
                m_listTeamASex = new List<bool>();
                for (int i = 0; i < listlen; ++i) {
                    uint id = DataIn.GetUInt();
                    // Only a byte of exactly 1 reads as true; any other value is false.
                    bool isboy = DataIn.GetByte() == 1;
                    m_listTeamAID.Add(id);
                    m_listTeamASex.Add(isboy);
                }
            }
            listlen = DataIn.GetUShort();
            if (listlen > 0) {
                m_listTeamBID = new List<uint>();
                m_listTeamBSex = new List<bool>();
                for (int i = 0; i < listlen; ++i) {
                    uint id = DataIn.GetUInt();
                    bool isboy = DataIn.GetByte() == 1;
                    m_listTeamBID.Add(id);
                    m_listTeamBSex.Add(isboy);
                }
            }
            // The name map is its own section and is not checked against the team lists; a
            // repeated ID makes Dictionary.Add throw.
            listlen = DataIn.GetUShort();
            if (listlen > 0) {
                m_dicIDtoName = new Dictionary<uint, string>();
                for (int i = 0; i < listlen; ++i) {
                    uint id = DataIn.GetUInt();
                    string name = DataIn.GetPerfixString();
                    m_dicIDtoName.Add(id, name);
                }
            }
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_StartFighting();
        }
    }
}
