/*
 * Decodes a fight room's state as three count-prefixed sections read in fixed order: role ID to
 * float score, role ID to TShowClothGroup, and a list of online role IDs.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_RequestFightDataRes : GameMsgBase {
        public Dictionary<uint, float> m_dicScore;
        public Dictionary<uint, TShowClothGroup> m_dicRoleClothes;
        public List<uint> m_listOnlineRole;

        public GameMsg_S2C_TShow_RequestFightDataRes()
            : base(GameMsgType.MSG_S2C_TShow_RequestFightDataRes) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            ushort len = DataIn.GetUShort();
            // A zero count leaves that section's field null, and the next section's count is still
            // read.
            if (len > 0) {
                m_dicScore = new Dictionary<uint, float>();
                for (int i = 0; i < len; ++i) {
                    uint roleid = DataIn.GetUInt();
                    float sco = DataIn.GetFloat();
                    m_dicScore.Add(roleid, sco);
                }
            }
            len = DataIn.GetUShort();
            if (len > 0) {
                m_dicRoleClothes = new Dictionary<uint, TShowClothGroup>();
                for (int i = 0; i < len; ++i) {
                    // A repeated role ID here makes Dictionary.Add throw, so later sections are
                    // never read.
                    uint roleid = DataIn.GetUInt();
                    TShowClothGroup cloth = new TShowClothGroup();
                    // TShowClothGroup consumes its own bytes, so its decode must finish before the
                    // next role ID is read.
                    cloth.doDecode(DataIn);
                    m_dicRoleClothes.Add(roleid, cloth);
                }
            }
            len = DataIn.GetUShort();
            if (len > 0) {
                m_listOnlineRole = new List<uint>();
                for (int i = 0; i < len; ++i) {
                    m_listOnlineRole.Add(DataIn.GetUInt());
                }
            }
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_RequestFightDataRes();
        }
    }
}
