using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// A player used a device item: the player, the item, its partner part and time, and whether it invited its partner.
    /// </summary>
    public class AmusementActionParam_UseItem : AmusementActionParam
    {
        public uint m_RoleID;
        public int m_ItemIndex;
        public byte m_PartnerType;
        public float m_Duration;
        public bool m_bIsInviter;
        public List<RewardItemElem> mListCost = new List<RewardItemElem>();

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.UseDevice; }
        }

        public override void doDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
            m_ItemIndex = DataIn.GetInt();
            m_PartnerType = DataIn.GetByte();
            m_Duration = DataIn.GetFloat();
            m_bIsInviter = DataIn.GetBool();
            RewardItemElem.DecodeList(DataIn, mListCost);
        }
    }
}
