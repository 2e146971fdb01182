/*
 * Decodes one ranked group entry and encodes the request for a page of the ranking.
 * CatWalkRankGroupInfo.doDecode reads fixed fields, then a count-prefixed run of member ID and
 * sex-flag pairs. GameMsg_C2S_TShow_GetRankList writes three uints in a fixed order.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    public class CatWalkRankGroupInfo {
        public uint m_nRank;
        public uint m_nDanceGroupID;
        public string m_strGroupName;
        public uint m_nLeaderID;
        public string m_strLeaderName;
        public bool m_isLeaderBoy;
        public uint m_nMemberCount;
        public ushort m_nBadgeID;
        public byte m_nWinCount;
        public uint m_nScore;
        public List<uint> m_listMemberIDs;
        public List<bool> m_listIsBoy;
        public CatWalkRankGroupInfo() {
        }
        public void doDecode(NetReadBuffer DataIn) {
            m_nRank = DataIn.GetUInt();
            m_nDanceGroupID = DataIn.GetUInt();
            m_strGroupName = DataIn.GetPerfixString();
            m_nLeaderID = DataIn.GetUInt();
            m_strLeaderName = DataIn.GetPerfixString();
            // Only a byte equal to 1 gives true; any other value reads as false.
            m_isLeaderBoy = DataIn.GetByte() == 1;
            m_nMemberCount = DataIn.GetUInt();
            m_nBadgeID = DataIn.GetUShort();
            m_nWinCount = DataIn.GetByte();
            m_nScore = DataIn.GetUInt();
            // This count, not m_nMemberCount, drives the loop; when it is zero both member lists
            // stay null.
            ushort len = DataIn.GetUShort();
            if (len > 0) {
                m_listMemberIDs = new List<uint>();
                m_listIsBoy = new List<bool>();
                for (int i = 0; i < len; ++i) {
                    // The two lists are filled in step, so index i in each describes the same
                    // member.
                    m_listMemberIDs.Add(DataIn.GetUInt());
                    m_listIsBoy.Add(DataIn.GetByte() == 1);
                }
            }
        }
    }

    public class GameMsg_C2S_TShow_GetRankList : GameMsgBase {
        public uint m_nPage;
        public uint m_nCount;
        public uint m_nMaxShowMember;
        public GameMsg_C2S_TShow_GetRankList()
            : base(GameMsgType.MSG_C2S_TShow_GetRankList) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            DataOut.PutUInt(m_nPage);
            DataOut.PutUInt(m_nCount);
            DataOut.PutUInt(m_nMaxShowMember);
            return true;
        }
    }
}
