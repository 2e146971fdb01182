/*
 * Walks a buffer holding a ushort count followed by a ushort and a string per record, reading each
 * in turn without storing anything.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Data
{
    public class CQuestDataLoader
    {
        public void LoadDataFromBuffer(byte[] data)
        {
            NetReadBuffer DataIn = new NetReadBuffer(data);
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                DataIn.GetUShort();
                DataIn.GetPerfixString();
            }
        }
    }
}
