using System.Collections.Generic;
using PrideLor.Client.Data;

namespace PrideLor.Client.Logic.Medal
{
    /// <summary>
    /// The medal types a player can wear, in showing order, from Data/MedalEquipTypes.
    /// </summary>
    public static class MedalData
    {
        private static List<byte> s_ListEquipMedalTypes = null;

        public static List<byte> ListEquipMedalTypes
        {
            get
            {
                if (s_ListEquipMedalTypes == null)
                {
                    s_ListEquipMedalTypes = new List<byte>();
                    foreach (string line in DataRowReader.Lines("Data/MedalEquipTypes"))
                    {
                        string type = line.Trim();
                        if (type.Length > 0)
                        {
                            s_ListEquipMedalTypes.Add(byte.Parse(type));
                        }
                    }
                }
                return s_ListEquipMedalTypes;
            }
        }

        // The table loads again on its next use.
        public static void ClearAllMedalData()
        {
            s_ListEquipMedalTypes = null;
        }
    }
}
