/*
 * Loads two boss event tables lazily, each on the first call of its own getter, and keeps them in
 * static fields for the rest of the run. GetBigMamaNpc returns the helper rows in file order.
 * GetStoryByNpcID groups the story lines by their first field, so all of one npc's lines come back
 * together. Nothing clears either cache, so a changed data file is only seen after a restart.
 */
using System.Collections.Generic;
using PrideLor.Client.Data.DanceGroup;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// Dance group static data: the boss event's helpers (Data/BigMamaNpc) and stories (Data/BigMamaStory).
    /// </summary>
    public static class DanceGroupMgr
    {
        /// <summary>
        /// Null until the first GetBigMamaNpc call. After that, the same list object goes to every
        /// caller, so a caller that edits it changes the cache.
        /// </summary>
        private static List<BigMamaNpcData> s_ListBigMamaNpc = null;
        private static Dictionary<byte, BigMamaStoryData> s_DicBigMamaStory = null;

        public static List<BigMamaNpcData> GetBigMamaNpc()
        {
            if (s_ListBigMamaNpc == null)
            {
                s_ListBigMamaNpc = new List<BigMamaNpcData>();
                foreach (string[] fields in DataRowReader.Rows("Data/BigMamaNpc", ',', 3))
                {
                    BigMamaNpcData npc = new BigMamaNpcData();
                    npc.m_nNpcID = uint.Parse(fields[0]);
                    npc.m_strNpcName = fields[1];
                    npc.m_nNpcSex = byte.Parse(fields[2]);
                    s_ListBigMamaNpc.Add(npc);
                }
            }
            return s_ListBigMamaNpc;
        }
    

        public static BigMamaStoryData GetStoryByNpcID(byte npcID)
        {
            if (s_DicBigMamaStory == null)
            {
                s_DicBigMamaStory = new Dictionary<byte, BigMamaStoryData>();
                foreach (string line in DataRowReader.Lines("Data/BigMamaStory"))
                {
                    // A limit of 3 keeps any further commas inside the third field, the spoken
                    // text. For example, "2,1,Hi, there" gives "2", "1" and "Hi, there". Lines
                    // with fewer than three fields, such as blank lines, are skipped.
                    string[] fields = line.Split(new char[] { ',' }, 3);
                    if (fields.Length == 3)
                    {
                        byte storyNpc = byte.Parse(fields[0]);
                        byte speaker = byte.Parse(fields[1]);
                        BigMamaStoryData story;
                        // All lines of one npc join one BigMamaStoryData in file order.
                        // m_ListNpcID and m_ListContent grow in step, one entry per line.
                        if (!s_DicBigMamaStory.TryGetValue(storyNpc, out story))
                        {
                            story = new BigMamaStoryData();
                            s_DicBigMamaStory.Add(storyNpc, story);
                        }
                        story.m_ListNpcID.Add(speaker);
                        story.m_ListContent.Add(new BigMamaStoryContent(speaker, fields[2]));
                    }
                }
            }
            BigMamaStoryData data;
            return s_DicBigMamaStory.TryGetValue(npcID, out data) ? data : null;
        }
    }
}
