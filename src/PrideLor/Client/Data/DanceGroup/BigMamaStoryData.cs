using System.Collections.Generic;

namespace PrideLor.Client.Data.DanceGroup
{
    /// <summary>
    /// A boss event story: its speakers and lines, in the same order.
    /// </summary>
    public class BigMamaStoryData
    {
        public List<byte> m_ListNpcID = new List<byte>();
        public List<BigMamaStoryContent> m_ListContent = new List<BigMamaStoryContent>();
    }
}
