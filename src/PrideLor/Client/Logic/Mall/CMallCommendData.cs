using System.Collections.Generic;

namespace PrideLor.Client.Logic.Mall
{
    public static class CMallCommendData
    {
        public static List<uint> m_CommendItems = new List<uint>();

        public static void DestroyData()
        {
            m_CommendItems.Clear();
        }
    }
}
