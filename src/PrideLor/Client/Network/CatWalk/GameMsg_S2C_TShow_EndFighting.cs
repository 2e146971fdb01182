/*
 * Decodes the end-of-fight message: a flag, the winning group ID, then a count-prefixed map of ID
 * to float score.
 */
using System;
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_EndFighting : GameMsgBase {
        public bool m_bRandom;
        public UInt32 m_nWinGroupID;
        public Dictionary<uint, float> m_mapScore;

        public GameMsg_S2C_TShow_EndFighting()
            : base(GameMsgType.MSG_S2C_TShow_EndFighting) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            m_bRandom = DataIn.GetBool();
            m_nWinGroupID = DataIn.GetUInt();
            ushort listlen = DataIn.GetUShort();
            // With a zero count m_mapScore stays null; a repeated ID makes Dictionary.Add throw
            // and stops the decode.
            if (listlen > 0) {
                m_mapScore = new Dictionary<uint, float>();
                for (int i = 0; i < listlen; ++i) {
                    uint id = DataIn.GetUInt();
                    float sco = DataIn.GetFloat();
                    m_mapScore.Add(id, sco);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns an empty instance; its fields hold data only after doDecode runs.
        /// </summary>
        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_EndFighting();
        }
    }
}
