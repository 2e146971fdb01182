using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Data
{
    public class CQuestDataLoader
    {
        public static Dictionary<ushort, string> s_QuestNames = new Dictionary<ushort, string>();

        public void LoadDataFromBuffer(byte[] data)
        {
            NetReadBuffer DataIn = new NetReadBuffer(data);
            s_QuestNames.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                ushort questID = DataIn.GetUShort();
                s_QuestNames[questID] = DataIn.GetPerfixString();
            }
        }
    }
}
