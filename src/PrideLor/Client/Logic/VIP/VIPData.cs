/*
 * VIP tables read lazily from text data, plus the player's current VIP info. The privilege table
 * loads on first use by VIPMaxLevel or GetVIPPrivilegeInfoByLevel. DestroyData drops it, so the
 * next use reads it again. The name colour table is static, loads on the first GetVIPNameColor
 * call, and DestroyData does not clear it.
 */
using System.Collections.Generic;
using PrideLor.Client.Data;
using PrideLor.Client.Network.VIP;
using UnityEngine;

namespace PrideLor.Client.Logic.VIP
{
    /// <summary>
    /// The VIP privilege table, from Data/VIPPrivilege: "level=catwalk cloth groups[,horn effect 0 or 1[,level-up money[,item:count...]]]" lines.
    /// </summary>
    public class VIPData
    {
        private static VIPData s_Instance;
        /// <summary>
        /// Level to colour cache, filled once and kept for the process.
        /// </summary>
        private static Dictionary<ushort, Color> s_NameColors;

        /// <summary>
        /// Null until Load runs, and again after DestroyData.
        /// </summary>
        private Dictionary<int, CVIPPrivilegeInfo> m_dicPrivilege;

        public CVIPInfo VIPInfo = new CVIPInfo();

        /// <summary>
        /// Created on first access and kept from then on.
        /// </summary>
        public static VIPData Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new VIPData();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// The level's sprite ("vip_" and the level); none for a VIP that is not valid.
        /// </summary>
        public static string GetVIPSpriteName(bool bValid, ushort nLevel)
        {
            // Example: a valid level 5 gives "vip_5"; an invalid VIP gives an empty string
            // whatever the level.
            return bValid ? "vip_" + nLevel.ToString() : string.Empty;
        }

        /// <summary>
        /// The name colour of a VIP level from Data/VIPNameColor; white for level 0 or a level the table does not hold.
        /// </summary>
        public static Color GetVIPNameColor(ushort nLevel)
        {
            if (s_NameColors == null)
            {
                s_NameColors = new Dictionary<ushort, Color>();
                foreach (string line in DataRowReader.Lines("Data/VIPNameColor"))
                {
                    // Lines without exactly one '=' are skipped; a malformed number or fewer than
                    // three colour parts throws.
                    string[] pair = line.Trim().Split('=');
                    if (pair.Length == 2)
                    {
                        string[] rgb = pair[1].Split(',');
                        // Each channel is a byte from 0 to 255 scaled to 0..1: "3=255,0,51" gives
                        // level 3 the colour (1, 0, 0.2).
                        s_NameColors[ushort.Parse(pair[0])] = new Color(byte.Parse(rgb[0]) / 255f, byte.Parse(rgb[1]) / 255f, byte.Parse(rgb[2]) / 255f);
                    }
                }
            }
            Color color;
            // Level 0 is white even when the table holds an entry for it.
            return nLevel > 0 && s_NameColors.TryGetValue(nLevel, out color) ? color : Color.white;
        }

        /// <summary>
        /// The highest level the table holds.
        /// </summary>
        public ushort VIPMaxLevel
        {
            get
            {
                Load();
                // Starts at 0, so an empty table, or one with only negative levels, gives 0.
                int max = 0;
                foreach (int level in m_dicPrivilege.Keys)
                {
                    max = System.Math.Max(max, level);
                }
                return (ushort)max;
            }
        }

        public void DestroyData()
        {
            // Clears the player's VIP info and forces the privilege table to load again on next
            // use.
            VIPInfo = new CVIPInfo();
            m_dicPrivilege = null;
        }

        private void Load()
        {
            if (m_dicPrivilege == null)
            {
                m_dicPrivilege = new Dictionary<int, CVIPPrivilegeInfo>();
                foreach (string line in DataRowReader.Lines("Data/VIPPrivilege"))
                {
                    // Lines without exactly one '=' are skipped; a malformed value throws, leaving
                    // the table half filled.
                    string[] pair = line.Trim().Split('=');
                    if (pair.Length == 2)
                    {
                        string[] values = pair[1].Split(',');
                        CVIPPrivilegeInfo info = new CVIPPrivilegeInfo();
                        info.m_nMaxCatWalkClothCount = byte.Parse(values[0]);
                        // Example: "2=4,1,500,1001:3" gives 4 cloth groups, horn effect on, 500
                        // money and item 1001 with count 3. Any value other than "1" turns the
                        // horn effect off.
                        info.m_bSpeakerFontEffe = values.Length > 1 && values[1] == "1";
                        info.m_nMoney = values.Length > 2 ? int.Parse(values[2]) : 0;
                        for (int i = 3; i < values.Length; ++i)
                        {
                            string[] item = values[i].Split(':');
                            // Items from the table get m_nMatune -1.
                            info.m_listItem.Add(new PrideLor.Client.Network.RewardItemElem { m_nItemID = uint.Parse(item[0]), m_nCount = ushort.Parse(item[1]), m_nMatune = -1 });
                        }
                        // A level listed twice keeps the later line.
                        m_dicPrivilege[int.Parse(pair[0])] = info;
                    }
                }
            }
        }

        /// <summary>
        /// Null for a level the table does not hold.
        /// </summary>
        public CVIPPrivilegeInfo GetVIPPrivilegeInfoByLevel(int nLevel)
        {
            Load();
            CVIPPrivilegeInfo privilege;
            return m_dicPrivilege.TryGetValue(nLevel, out privilege) ? privilege : null;
        }
    }
}
