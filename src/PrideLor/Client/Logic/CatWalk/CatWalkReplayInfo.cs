/*
 * Holds one recorded catwalk battle: the outcome, both groups' IDs and role lists, per-role player
 * info, and per-group lists of recorded rounds. CheckHasRound tests whether every group's list
 * reaches a given round.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.CatWalk;

namespace PrideLor.Client.Logic.CatWalk
{
    public class CatWalkReplayInfo
    {
        public bool m_isWin;
        public uint m_nWinGroup;

        public uint m_nGroupAID;
        public List<uint> m_listTeamA;

        public uint m_nGroupBID;
        public List<uint> m_listTeamB;

        public Dictionary<uint, CatWalkBattlePlayerInfo> m_dicCurrentRoundCloth;
        public Dictionary<uint, List<TShowRecordRound>> m_dicRounds;

        public void InitCatWalkReplayInfo(bool isWin,uint nWinGroup,uint nGroupAID,List<uint> listTeamA,
            uint nGroupBID, List<uint> listTeamB, Dictionary<uint, CatWalkBattlePlayerInfo> dicCurrentRoundCloth,Dictionary<uint,List<TShowRecordRound>> dicRounds)
        {
            m_isWin = isWin;
            m_nWinGroup = nWinGroup;
            m_nGroupAID = nGroupAID;
            m_listTeamA = listTeamA;

            m_nGroupBID = nGroupBID;
            m_listTeamB = listTeamB;

            m_dicCurrentRoundCloth = dicCurrentRoundCloth;
            m_dicRounds = dicRounds;
        }

        public CatWalkBattlePlayerInfo GetPlayerInfo(uint nRoleID)
        {
            // m_dicCurrentRoundCloth must have been set through InitCatWalkReplayInfo, and unknown
            // roles give null.
            if(m_dicCurrentRoundCloth.ContainsKey(nRoleID))
            {
                return m_dicCurrentRoundCloth[nRoleID];
            }
            return null;
        }

        public bool CheckHasRound(uint nRound)
        {
            if (m_dicRounds == null)
                return false;

            // Any group whose list is null or holds nRound entries or fewer makes the answer
            // false. For example, lists of 3 and 2 give true for round 1 and false for round 2.
            // With no groups at all, the answer is false.
            foreach (List<TShowRecordRound> listRounds in m_dicRounds.Values)
            {
                if (listRounds == null || listRounds.Count <= nRound)
                    return false;
            }
            return m_dicRounds.Count > 0;
        }
    }
}
