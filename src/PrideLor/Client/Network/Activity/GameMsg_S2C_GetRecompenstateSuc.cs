/*
 * Decodes a granted Recompenstate: a title string, a content string, an int money amount and a
 * reward item list, read in that fixed order.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Activity
{
    public class GameMsg_S2C_GetRecompenstateSuc : GameMsgBase
    {
        public string m_strTitle = string.Empty;
        public string m_strContent = string.Empty;
        public int m_nMoney;
        public List<RewardItemElem> mListReward = new List<RewardItemElem>();

        public GameMsg_S2C_GetRecompenstateSuc()
            : base(GameMsgType.MSG_S2C_GetRecompenstateSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strTitle = DataIn.GetPerfixString();
            m_strContent = DataIn.GetPerfixString();
            m_nMoney = DataIn.GetInt();
            // The list is the one built at construction, so it is never null even when the body
            // holds no items.
            RewardItemElem.DecodeList(DataIn, mListReward);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetRecompenstateSuc();
        }
    }
}
