/*
 * Decodes the main player's whole dance group: the group details, then a counted member list, then
 * a counted applicant list. Each element decodes itself, and both lists are cleared first so that
 * a reused instance holds only the latest data. The protected constructor lets subclasses such as
 * GameMsg_S2C_DanceGroupInfo share this layout under their own message type.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The main player's dance group: its details, its members and the players asking to join.
    /// </summary>
    public class GameMsg_S2C_SendDanceGroupInfo : GameMsgBase
    {
        public DanceGroupInfo m_GroupInfo = new DanceGroupInfo();
        public List<DanceGroupMember> m_DanceGroupMemberList = new List<DanceGroupMember>();
        public List<ApplyMemberInfo> m_ApplyMemberList = new List<ApplyMemberInfo>();

        public GameMsg_S2C_SendDanceGroupInfo()
            : base(GameMsgType.MSG_S2C_SendDanceGroupInfo)
        {
        }

        protected GameMsg_S2C_SendDanceGroupInfo(GameMsgType msgType)
            : base(msgType)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_GroupInfo.doDecode(DataIn);
            m_DanceGroupMemberList.Clear();
            // A ushort count comes before each list, so each list holds at most 65535 entries. For
            // example, counts of 2 and 0 give two members and no applicants.
            ushort danceGroupMemberListCount = DataIn.GetUShort();
            for (int i = 0; i < danceGroupMemberListCount; ++i)
            {
                DanceGroupMember item = new DanceGroupMember();
                item.doDecode(DataIn);
                m_DanceGroupMemberList.Add(item);
            }
            m_ApplyMemberList.Clear();
            ushort applyMemberListCount = DataIn.GetUShort();
            for (int i = 0; i < applyMemberListCount; ++i)
            {
                ApplyMemberInfo item = new ApplyMemberInfo();
                item.doDecode(DataIn);
                m_ApplyMemberList.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SendDanceGroupInfo();
        }
    }
}
