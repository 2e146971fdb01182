/*
 * Decodes the challenge settings: the total storeys, the required level, the inspire cost as a
 * money type byte and an amount, a help text, and a counted list of storeys with rewards waiting.
 * The fields are read in exactly that order.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The dance group challenge's settings and the storeys whose rewards wait to be claimed.
    /// </summary>
    public class GameMsg_S2C_SyncChallengeConfig : GameMsgBase
    {
        public int m_nTotalStoreyCount;
        public ushort m_nRequestLevel;
        public byte m_nInspireMoneyType;
        public uint m_nInspireMoneyCount;
        public string m_strChallengeHelp = string.Empty;
        public List<int> m_ListRewardStorey = new List<int>();

        public GameMsg_S2C_SyncChallengeConfig()
            : base(GameMsgType.MSG_S2C_SyncChallengeConfig)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nTotalStoreyCount = DataIn.GetInt();
            m_nRequestLevel = DataIn.GetUShort();
            m_nInspireMoneyType = DataIn.GetByte();
            m_nInspireMoneyCount = DataIn.GetUInt();
            m_strChallengeHelp = DataIn.GetPerfixString();
            // A new list replaces the old one instead of clearing it, so a list taken from this
            // message earlier keeps its old entries. For example, a ushort count of 2 is followed
            // by two ints.
            m_ListRewardStorey = new List<int>();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                m_ListRewardStorey.Add(DataIn.GetInt());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncChallengeConfig();
        }
    }
}
