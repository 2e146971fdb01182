/*
 * Decodes the team cloth group reply: a result byte, then for each team its id followed by a
 * counted list of player profiles. Team ids go into m_listTeams in stream order, and each team's
 * players go into m_dicPlayers under that id. Both are cleared first.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The result of asking for the teams' cloth groups: the teams, and each team's players.
    /// </summary>
    public class GameMsg_S2C_TShow_RequestTeamClothGroupRes : GameMsgBase
    {
        public ETShowRequestTeamClothGroupRes m_eResult;
        public List<uint> m_listTeams = new List<uint>();
        public Dictionary<uint, List<TShowPlayerClothGroupProfile>> m_dicPlayers = new Dictionary<uint, List<TShowPlayerClothGroupProfile>>();

        public GameMsg_S2C_TShow_RequestTeamClothGroupRes()
            : base(GameMsgType.MSG_S2C_TShow_RequestTeamClothGroupRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_eResult = (ETShowRequestTeamClothGroupRes)DataIn.GetByte();
            m_listTeams.Clear();
            m_dicPlayers.Clear();
            ushort teamCount = DataIn.GetUShort();
            for (int i = 0; i < teamCount; ++i)
            {
                uint teamID = DataIn.GetUInt();
                m_listTeams.Add(teamID);
                // A fresh list for each team, so no two teams share a player list.
                List<TShowPlayerClothGroupProfile> players = new List<TShowPlayerClothGroupProfile>();
                ushort playerCount = DataIn.GetUShort();
                for (int j = 0; j < playerCount; ++j)
                {
                    TShowPlayerClothGroupProfile player = new TShowPlayerClothGroupProfile();
                    player.doDecode(DataIn);
                    players.Add(player);
                }
                // If a team id repeats, m_listTeams holds it twice but the map keeps only the
                // later list: teams 7 and 7 give two list entries and one map entry.
                m_dicPlayers[teamID] = players;
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_RequestTeamClothGroupRes();
        }
    }
}
