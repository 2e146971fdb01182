using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// A cloth the server could not put on: its item id and the tips key of the reason.
    /// </summary>
    public class ClothGroupErrorInfo
    {
        public uint m_nItemID;
        public string m_strError = string.Empty;

        public static List<ClothGroupErrorInfo> DecodeList(NetReadBuffer DataIn)
        {
            List<ClothGroupErrorInfo> list = new List<ClothGroupErrorInfo>();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                ClothGroupErrorInfo error = new ClothGroupErrorInfo();
                error.m_nItemID = DataIn.GetUInt();
                error.m_strError = DataIn.GetPerfixString();
                list.Add(error);
            }
            return list;
        }
    }
}
