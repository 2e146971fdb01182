using System.Collections.Generic;

namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_GetTempListPlayerOnlineInfoSuc : GameMsgBase
    {
        public byte m_nListType;
        public ushort m_Count;
        public List<FriendMsgOnlineInfo> list = new List<FriendMsgOnlineInfo>();

        public GameMsg_S2C_GetTempListPlayerOnlineInfoSuc()
            : base(GameMsgType.MSG_S2C_GetTempListPlayerInfoSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nListType = DataIn.GetByte();
            list.Clear();
            m_Count = DataIn.GetUShort();
            for (int i = 0; i < m_Count; ++i)
            {
                FriendMsgOnlineInfo info = new FriendMsgOnlineInfo();
                info.doDecode(DataIn);
                list.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetTempListPlayerOnlineInfoSuc();
        }
    }
}
