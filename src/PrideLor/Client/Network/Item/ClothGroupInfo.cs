using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// One saved cloth group: its id, its name, the VIP level it needs, then its clothes.
    /// </summary>
    public class ClothGroupInfo
    {
        public byte m_nGroupID;
        public string m_strGroupName = string.Empty;
        public byte m_nVipLevReq;
        public List<ClothGroupItemInfo> m_listClothInfo = new List<ClothGroupItemInfo>();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nGroupID = DataIn.GetByte();
            m_strGroupName = DataIn.GetPerfixString();
            m_nVipLevReq = DataIn.GetByte();
            m_listClothInfo = ClothGroupItemInfo.DecodeList(DataIn);
        }
    }
}
