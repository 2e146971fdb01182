using System.Collections.Generic;
using System.IO;

namespace PrideLor.Client.Logic.Itembag
{
    /// <summary>
    /// The items the player has not looked at yet, kept in a file of the account (one item id a line).
    /// </summary>
    public class ItemBagNewItem
    {
        private List<uint> m_ListItemID = new List<uint>();

        public bool IsNew(uint itemType)
        {
            return m_ListItemID.Contains(itemType);
        }

        // A missing file means no new items.
        public void Load(string fileName)
        {
            m_ListItemID.Clear();
            if (File.Exists(fileName))
            {
                foreach (string line in File.ReadAllLines(fileName))
                {
                    uint itemID;
                    if (uint.TryParse(line.Trim(), out itemID))
                    {
                        m_ListItemID.Add(itemID);
                    }
                }
            }
        }
    }
}
