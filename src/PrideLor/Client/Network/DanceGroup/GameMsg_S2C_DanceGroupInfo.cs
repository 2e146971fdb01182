using System.Collections.Generic;

namespace PrideLor.Client.Network.DanceGroup
{
    public class GameMsg_S2C_DanceGroupInfo : GameMsgBase
    {
        public byte m_ClickPlace;
        public DanceGroupInfo m_GroupInfo = new DanceGroupInfo();
        public List<DanceGroupMember> m_DanceGroupMemberList = new List<DanceGroupMember>();
        public List<ApplyMemberInfo> m_ApplyMemberList = new List<ApplyMemberInfo>();

        public GameMsg_S2C_DanceGroupInfo()
            : base(GameMsgType.MSG_S2C_DanceGroupInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ClickPlace = DataIn.GetByte();
            m_GroupInfo.doDecode(DataIn);
            m_DanceGroupMemberList.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                DanceGroupMember item = new DanceGroupMember();
                item.doDecode(DataIn);
                m_DanceGroupMemberList.Add(item);
            }
            m_ApplyMemberList.Clear();
            count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                ApplyMemberInfo item = new ApplyMemberInfo();
                item.doDecode(DataIn);
                m_ApplyMemberList.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupInfo();
        }
    }
}
