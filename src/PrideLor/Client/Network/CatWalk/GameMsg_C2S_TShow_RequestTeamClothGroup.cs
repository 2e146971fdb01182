/*
 * Builds a client request listing team ids: doEncode writes a ushort count, then each id as a
 * uint.
 */
using System.Collections.Generic;
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Asks for the cloth groups of the teams.
    /// </summary>
    public class GameMsg_C2S_TShow_RequestTeamClothGroup : GameMsgBase
    {
        /// <summary>
        /// Starts null, so it must be set before doEncode runs. The count is cast to ushort, so
        /// more than 65535 ids would wrap it; for example, 65536 ids would send a count of 0.
        /// </summary>
        public List<uint> m_listTeams;

        public GameMsg_C2S_TShow_RequestTeamClothGroup()
            : base(GameMsgType.MSG_C2S_TShow_RequestTeamClothGroup)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort((ushort)m_listTeams.Count);
            foreach (uint teamID in m_listTeams)
            {
                DataOut.PutUInt(teamID);
            }
            return true;
        }
    }
}
