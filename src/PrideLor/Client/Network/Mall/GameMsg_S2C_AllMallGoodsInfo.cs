/*
 * Decodes one part of the mall goods: the m_bLastPart flag, then a ushort-counted list of MallGood
 * entries, each decoded by MallGood.doDecode.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Mall
{
    public class GameMsg_S2C_AllMallGoodsInfo : GameMsgBase
    {
        public bool m_bLastPart;
        public List<MallGood> m_listGoods = new List<MallGood>();

        public GameMsg_S2C_AllMallGoodsInfo()
            : base(GameMsgType.MSG_S2C_MALL_AllGoodsInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bLastPart = DataIn.GetBool();
            // The list is cleared first, so after a decode it holds only this message's goods;
            // this class keeps nothing from earlier messages.
            m_listGoods.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                MallGood good = new MallGood();
                good.doDecode(DataIn);
                m_listGoods.Add(good);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AllMallGoodsInfo();
        }
    }
}
