using System.Collections.Generic;
using PrideLor.Client.Data.DanceGroup;
using UnityEngine;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// Dance group static data, read once: the boss event's helpers ("id,name,sex" lines in Data/BigMamaNpc).
    /// </summary>
    public static class DanceGroupMgr
    {
        private static List<BigMamaNpcData> s_ListBigMamaNpc = null;

        public static List<BigMamaNpcData> GetBigMamaNpc()
        {
            if (s_ListBigMamaNpc == null)
            {
                s_ListBigMamaNpc = new List<BigMamaNpcData>();
                TextAsset asset = Resources.Load("Data/BigMamaNpc") as TextAsset;
                if (asset != null)
                {
                    foreach (string line in asset.text.Split('\n'))
                    {
                        string[] fields = line.TrimEnd('\r').Split(',');
                        if (fields.Length == 3)
                        {
                            BigMamaNpcData npc = new BigMamaNpcData();
                            npc.m_nNpcID = uint.Parse(fields[0]);
                            npc.m_strNpcName = fields[1];
                            npc.m_nNpcSex = byte.Parse(fields[2]);
                            s_ListBigMamaNpc.Add(npc);
                        }
                    }
                }
            }
            return s_ListBigMamaNpc;
        }
    }
}
