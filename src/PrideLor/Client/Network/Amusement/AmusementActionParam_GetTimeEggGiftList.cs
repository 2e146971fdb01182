/*
 * Reads the time capsule's gift item list for a GetTimeEggGiftList action; the request has no body
 * because doEncode is inherited empty.
 */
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
            RewardItemElem.DecodeList(DataIn, m_listGift);
        }
    }
}
