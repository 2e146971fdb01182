/*
 * Carries a time capsule opening both ways: the request sends only m_bOpenType, while the reply
 * repeats that byte and adds both players, the partner's name, the words, two money amounts and
 * three item lists.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// Opens the time capsule, in the way m_bOpenType names.
    /// </summary>
    public class AmusementActionParam_OpenTimeEgg : AmusementActionParam
    {
        public byte m_bOpenType;
        public uint m_nSelfID;
        public uint m_nPartnerID;
        public string m_strPartnerName = string.Empty;
        public string m_strWords = string.Empty;
        public int m_nFixedMoneyReward;
        public int m_nExtraMoneyReward;
        public List<RewardItemElem> m_listFixedReward = new List<RewardItemElem>();
        public List<RewardItemElem> m_listExtraReward = new List<RewardItemElem>();
        public List<RewardItemElem> m_listGiftReward = new List<RewardItemElem>();

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.OpenTimeEgg; }
        }

        public override void doEncode(NetWriteBuffer DataOut)
        {
            // Only the open type is sent; every other field is filled by doDecode from the reply.
            DataOut.PutByte(m_bOpenType);
        }

        public override void doDecode(NetReadBuffer DataIn)
        {
            m_bOpenType = DataIn.GetByte();
            m_nSelfID = DataIn.GetUInt();
            m_nPartnerID = DataIn.GetUInt();
            m_strPartnerName = DataIn.GetPerfixString();
            m_strWords = DataIn.GetPerfixString();
            m_nFixedMoneyReward = DataIn.GetInt();
            m_nExtraMoneyReward = DataIn.GetInt();
            // The three lists are read in the fixed order fixed, extra, gift, the same order as
            // the money amounts before them; swapping any two reads would mix up the rewards.
            RewardItemElem.DecodeList(DataIn, m_listFixedReward);
            RewardItemElem.DecodeList(DataIn, m_listExtraReward);
            RewardItemElem.DecodeList(DataIn, m_listGiftReward);
        }
    }
}
