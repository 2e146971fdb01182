/*
 * Loads the motion table on the first call of either getter and keeps it as a dictionary from id
 * to atlas and sprite names plus a list of ids in file order.
 */
using System.Collections.Generic;
using PrideLor.Client.Data.Chat;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The chat motion icons, read once from Data/ChatMotion ("id,atlas,sprite" lines).
    /// </summary>
    public class ChatMotionMgr
    {
        private static Dictionary<short, CChatMotionInfo> s_DicMotion = null;
        private static List<short> s_MotionIDs = null;

        private static void Load()
        {
            if (s_DicMotion == null)
            {
                s_DicMotion = new Dictionary<short, CChatMotionInfo>();
                s_MotionIDs = new List<short>();
                foreach (string[] fields in DataRowReader.Rows("Data/ChatMotion", ',', 3))
                {
                    CChatMotionInfo info = new CChatMotionInfo();
                    info.AtlasName = fields[1];
                    info.SpriteName = fields[2];
                    // short.Parse throws on an id that is not a number within the range of short.
                    short id = short.Parse(fields[0]);
                    s_DicMotion[id] = info;
                    // A repeated id replaces the dictionary entry but is added to the list a
                    // second time.
                    s_MotionIDs.Add(id);
                }
            }
        }

        public static List<short> GetMotionIDs()
        {
            Load();
            // Returns the cached list itself, so a caller that changes it changes what later
            // callers get.
            return s_MotionIDs;
        }

        /// <summary>
        /// Null for an id the table does not hold.
        /// </summary>
        public static CChatMotionInfo GetMotionByID(short motionID)
        {
            Load();
            CChatMotionInfo found;
            return s_DicMotion.TryGetValue(motionID, out found) ? found : null;
        }
    }
}
