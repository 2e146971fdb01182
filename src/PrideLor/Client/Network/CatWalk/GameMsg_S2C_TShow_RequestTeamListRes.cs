/*
 * Decodes the team list reply: result byte, whether the main player has a team, that team's id,
 * then a counted map from team id to creation time.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The catwalk teams with their creation times, and the main player's team if any.
    /// </summary>
    public class GameMsg_S2C_TShow_RequestTeamListRes : GameMsgBase
    {
        public ETShowRequestTeamListRes m_eResult;
        public bool m_hasTeam;
        public uint m_nMyTeamID;
        public Dictionary<uint, uint> m_dicCreateTime = new Dictionary<uint, uint>();

        public GameMsg_S2C_TShow_RequestTeamListRes()
            : base(GameMsgType.MSG_S2C_TShow_RequestTeamListRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_eResult = (ETShowRequestTeamListRes)DataIn.GetByte();
            m_hasTeam = DataIn.GetBool();
            // Always read, even when m_hasTeam is false, because it sits at a fixed place in the
            // stream.
            m_nMyTeamID = DataIn.GetUInt();
            m_dicCreateTime.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                uint teamID = DataIn.GetUInt();
                // A repeated team id keeps only its last time.
                m_dicCreateTime[teamID] = DataIn.GetUInt();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_RequestTeamListRes();
        }
    }
}
