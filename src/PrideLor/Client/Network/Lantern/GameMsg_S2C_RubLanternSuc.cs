/*
 * Decodes a successful lantern rub: the star dust left as a ushort, the money as an int, then the
 * reward items through RewardItemElem.DecodeList.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Lantern
{
    public class GameMsg_S2C_RubLanternSuc : GameMsgBase
    {
        public ushort m_StarDustRemain;
        public int m_Money;
        public List<RewardItemElem> m_RewardList = new List<RewardItemElem>();

        public GameMsg_S2C_RubLanternSuc()
            : base(GameMsgType.MSG_S2C_RubLanternSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Star dust is 16 bits here, unlike the int m_StarDustCount of the base-info message.
            m_StarDustRemain = DataIn.GetUShort();
            m_Money = DataIn.GetInt();
            RewardItemElem.DecodeList(DataIn, m_RewardList);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RubLanternSuc();
        }
    }
}
