/*
 * Decodes one page of the catwalk backroom list. doDecode reads the current page and total as
 * ushorts, then a ushort count, then that many TShowBackroomBrief records. Each record decodes
 * itself from the same buffer.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShowBackroom_GetListRes : GameMsgBase {
        public ushort m_nCurPage;
        public ushort m_nTotalCount;
        public List<TShowBackroomBrief> m_listBriefInfo;

        public GameMsg_S2C_TShowBackroom_GetListRes()
            : base(GameMsgType.MSG_S2C_TShowBackroom_GetListRes) {
        }

        /// <summary>
        /// Page and total, then the rooms. A zero room count leaves m_listBriefInfo null.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn) {
            m_nCurPage = DataIn.GetUShort();
            m_nTotalCount = DataIn.GetUShort();
            ushort len = DataIn.GetUShort();
            // A nonzero count replaces any earlier list with a new one, so a reused instance holds
            // only this page. A zero count leaves whatever list was already there.
            if (len > 0) {
                m_listBriefInfo = new List<TShowBackroomBrief>();
                for (int i = 0; i < len; ++i) {
                    TShowBackroomBrief brief = new TShowBackroomBrief();
                    brief.doDecode(DataIn);
                    m_listBriefInfo.Add(brief);
                }
            }
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShowBackroom_GetListRes();
        }
    }
}
