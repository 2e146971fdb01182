using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    public class AmusementActionParam_GetTimeEggGiftList : AmusementActionParam
    {
        public List<RewardItemElem> m_listGift = new List<RewardItemElem>();

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.GetTimeEggGiftList; }
        }

        public override void doDecode(NetReadBuffer DataIn)
        {
            m_listGift.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RewardItemElem gift = new RewardItemElem();
                gift.doDecode(DataIn);
                m_listGift.Add(gift);
            }
        }
    }
}
