using System.Collections.Generic;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A part of a fairy land rank list: its type, whether it is the last part, then the rows (name, score).
    /// </summary>
    public class GameMsg_S2C_FairyRank : GameMsgBase
    {
        public byte m_nType;
        public bool m_IsFinishList;
        public List<FairyRankInfo> m_ListRank = new List<FairyRankInfo>();

        public GameMsg_S2C_FairyRank()
            : base(GameMsgType.MSG_S2C_FAIRYLAND_RANK)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nType = DataIn.GetByte();
            m_IsFinishList = DataIn.GetBool();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                FairyRankInfo info = new FairyRankInfo();
                info.m_strName = DataIn.GetPerfixString();
                info.m_nScore = DataIn.GetUInt();
                m_ListRank.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FairyRank();
        }
    }
}
