/*
 * Decodes the goods of one type byte into a map keyed by each good's m_nType.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Mall
{
    public class GameMsg_S2C_MallGoodsInfo : GameMsgBase
    {
        public byte nGoodType;
        public Dictionary<uint, MallGood> aGoodMap = new Dictionary<uint, MallGood>();

        public GameMsg_S2C_MallGoodsInfo()
            : base(GameMsgType.MSG_S2C_MALL_GETGOODSRESULT)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            nGoodType = DataIn.GetByte();
            // The map is cleared first, so it holds only this body's goods.
            aGoodMap.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                MallGood good = new MallGood();
                good.doDecode(DataIn);
                // The indexer overwrites, so two goods with the same m_nType leave only the later
                // one, and the map can end up with fewer entries than the count read.
                aGoodMap[good.m_nType] = good;
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_MallGoodsInfo();
        }
    }
}
