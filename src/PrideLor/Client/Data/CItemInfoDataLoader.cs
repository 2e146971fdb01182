/*
 * Reads item records from a byte buffer into ItemDataMgr: a ushort count, then for each item a
 * uint type, a byte class, the name, atlas and icon strings read by GetPerfixString, and a byte
 * cloth position.
 */
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Network;

namespace PrideLor.Client.Data
{
    public class CItemInfoDataLoader
    {
        public void AddDataFromBuffer(byte[] data)
        {
            NetReadBuffer DataIn = new NetReadBuffer(data);
            ushort count = DataIn.GetUShort();
            // Fields are read strictly in this order, so the buffer must be written in the same
            // order; a count of 0 adds nothing.
            for (int i = 0; i < count; ++i)
            {
                CItemInfo info = new CItemInfo();
                info.m_nType = DataIn.GetUInt();
                info.m_nClass = (ItemClass)DataIn.GetByte();
                info.m_strName = DataIn.GetPerfixString();
                info.m_strAtlas = DataIn.GetPerfixString();
                info.m_strIcon = DataIn.GetPerfixString();
                info.m_nClothPos = DataIn.GetByte();
                ItemDataMgr.AddItem(info);
            }
        }
    }
}
