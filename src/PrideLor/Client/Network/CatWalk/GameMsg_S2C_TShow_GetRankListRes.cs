/*
 * Decodes a page of the group ranking: current page, total count and the requester's own rank,
 * then a count-prefixed list of CatWalkRankGroupInfo entries, each decoded in turn from the same
 * buffer.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_GetRankListRes : GameMsgBase {
        public uint m_nCurPage;
        public uint m_nTotalCount;
        public uint m_nMyRank;
        public List<CatWalkRankGroupInfo> m_listGroupInfo;

        public GameMsg_S2C_TShow_GetRankListRes()
            : base(GameMsgType.MSG_S2C_TShow_GetRankListRes) {
        }
        public override bool doDecode(NetReadBuffer DataIn) {
            m_nCurPage = DataIn.GetUInt();
            m_nTotalCount = DataIn.GetUInt();
            m_nMyRank = DataIn.GetUInt();
            ushort len = DataIn.GetUShort();
            // Zero entries leave m_listGroupInfo null rather than empty.
            if (len > 0) {
                m_listGroupInfo = new List<CatWalkRankGroupInfo>();
                for (int i = 0; i < len; ++i) {
                    CatWalkRankGroupInfo one = new CatWalkRankGroupInfo();
                    // Each entry reads a variable number of bytes, so entries must be decoded
                    // strictly in order.
                    one.doDecode(DataIn);
                    m_listGroupInfo.Add(one);
                }
            }
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_GetRankListRes();
        }
    }
}
