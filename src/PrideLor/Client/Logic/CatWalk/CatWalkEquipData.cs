/*
 * Holds the player's catwalk cloth groups in static state: a dictionary from group ID to
 * CatWalkClothGridInfo and a list of the same IDs ordered by score. SetClothGroup installs the
 * dictionary and rebuilds the ordered list, and DeleteClothGroup removes one ID from both.
 * GetFreeGroupID picks the lowest unused ID within the group limit, which is raised for VIP
 * players. The class also keeps the role ID, a gender flag and a list of best mall items, and
 * ReleaseData clears only the groups and the role ID.
 */
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.VIP;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Handbook;
using PrideLor.Client.Logic.VIP;
namespace PrideLor.Client.Logic.CatWalk
{
    public class CatWalkEquipData
    {
        public CatWalkEquipData()
        {
        }


        private static uint m_nRoleID = 0;
        public static bool IsBoy
        {
            get { return m_IsBoy; }
            set { m_IsBoy = value; }
        }

        public static uint RoleID
        {
            set
            {
                m_nRoleID = value;
            }
            get
            {
                return m_nRoleID;
            }
        }

        /// <summary>
        /// Group IDs from m_dicClothItems sorted by nScore, lowest score first, and rebuilt by
        /// ArrayClothGroup.
        /// </summary>
        private static List<byte> m_listArrClothItem = null;
        public static List<byte> ListArrClothItem
        {
            get
            {
                return m_listArrClothItem;
            }
        }

        /// <summary>
        /// Must stay in step with m_listArrClothItem, which is why DeleteClothGroup removes from
        /// both.
        /// </summary>
        private static Dictionary<byte, CatWalkClothGridInfo> m_dicClothItems = null;
        
        private static byte m_nMaxGroups = 0;
        public static byte MaxGroups
        {
            get
            {
                return m_nMaxGroups;
            }
            set
            {
                m_nMaxGroups = value;
            }
        }

        private static bool m_IsBoy = false;

        private static List<CItemBase> m_listMallBest = new List<CItemBase>();

        private static bool m_hasMallBest = false;
        public static bool HasMallBest
        {
            get
            {
                return m_hasMallBest;
            }
            set
            {
                m_hasMallBest = value;
            }
        }

        public static void SetMallBest(List<CItemBase> listMallBest)
        {
            // Stores the caller's list itself, and GetMallBest hands back that same reference.
            m_listMallBest = listMallBest;
        }

        public static List<CItemBase> GetMallBest()
        {
            return m_listMallBest;
        }
        
        public static void SetClothGroup(Dictionary<byte,CatWalkClothGridInfo> dicClothItems)
        {
            m_dicClothItems = dicClothItems;
            // Sorting runs on every set, so ListArrClothItem reflects the new dictionary at once.
            ArrayClothGroup();
        }

        public static void DeleteClothGroup(byte nIndex)
        {
            // Each collection is checked on its own, so a key present in only one is still removed
            // from it, and an error is logged for the other.
            if (m_listArrClothItem.Contains(nIndex))
            {
                m_listArrClothItem.Remove(nIndex);
            }
            else
            {
                Debug.LogError("CatWalkEquipData DeleteClothGroup,m_listArrClothItem not Contains key " + nIndex);
            }

            if (m_dicClothItems.ContainsKey(nIndex))
            {
                m_dicClothItems.Remove(nIndex);
            }
            else
            {
                Debug.LogError("CatWalkEquipData DeleteClothGroup,m_dicClothItems not Contains key " + nIndex);
            }
        }

        private static void ArrayClothGroup()
        {
            if (m_dicClothItems != null && m_dicClothItems.Count > 0)
            {
                List<byte> keyList = new List<byte>();
                List<int> scoreValList = new List<int>();
                foreach (var keyVal in m_dicClothItems)
                {
                    keyList.Add(keyVal.Key);
                    scoreValList.Add(keyVal.Value.nScore);
                }


                // Every pair (i, j) is compared, with a swap when score i is lower than score j,
                // which leaves the scores ascending. Keys move with their scores, so scores {0:50,
                // 1:20, 2:80} give the order [1, 0, 2].
                for (int i = 0; i < keyList.Count; i++)
                {
                    for (int j = 0; j < keyList.Count; j++)
                    {
                        if (scoreValList[i] < scoreValList[j])
                        {
                            byte temp = keyList[i];
                            keyList[i] = keyList[j];
                            keyList[j] = temp;

                            int tempScore = scoreValList[i];
                            scoreValList[i] = scoreValList[j];
                            scoreValList[j] = tempScore;
                        }
                    }
                }

                m_listArrClothItem = keyList;


                scoreValList = null;
                keyList = null;
            }
            else
            {
                // A null or empty dictionary leaves the previous ordered list untouched.
                Debug.LogError("CatWalkEquipData ArrayClothGroup,m_dicClothItems Is Empty.");
            }
        }

        public static CatWalkClothGridInfo GetClothInfo(byte nIndex)
        {
            if (m_dicClothItems != null && m_dicClothItems.ContainsKey(nIndex))
            {
                return m_dicClothItems[nIndex];
            }

            return null;
        }

        public static byte GetFreeGroupID()
        {
            byte nFreeGroupID = 0;
            if (m_listArrClothItem != null)
            {
                bool hasFound = false;
                byte nMaxCount = MaxGroups;
                // VIP players get extra groups on top of MaxGroups from their level's privilege
                // info. Without that info, only MaxGroups applies.
                if (CommonLogicData.MainPlayer.RoleAttr.IsVIP)
                {
                    CVIPPrivilegeInfo privilegeInfo = VIPData.Instance.GetVIPPrivilegeInfoByLevel(CommonLogicData.MainPlayer.RoleAttr.VIPLevel);
                    if (privilegeInfo != null)
                    {
                        nMaxCount += privilegeInfo.m_nMaxCatWalkClothCount;
                    }
                    else
                    {
                        Debug.LogError("CatWalkEquipData GetFreeGroupID,No VIP Info " + CommonLogicData.MainPlayer.RoleAttr.VIPLevel);
                    }
                }
                // For example, MaxGroups 3 plus 2 VIP groups tries IDs 0 to 4, and with [1, 0, 2]
                // in use it returns 3.
                for (byte i = 0; i < nMaxCount; i++)
                {
                    if (!m_listArrClothItem.Contains(i))
                    {
                        nFreeGroupID = i;
                        hasFound = true;
                        break;
                    }
                }
                if (!hasFound)
                {
                    Debug.LogError("CatWalkEquipData GetFreeGroupID, Can't Find a Free GroupID");
                }
            }
            // Returns 0 for a free ID 0 and also when no ID is free or the list is null. Only the
            // error log marks the not-found case.
            return nFreeGroupID;
        }

        public static bool CheckItemHasInUse(uint nItemID)
        {
            if (m_dicClothItems != null)
            {
                // Compares the item type in every slot of every group with nItemID and stops at
                // the first match.
                foreach (var clothGroup in m_dicClothItems)
                {
                    foreach (var cloth in clothGroup.Value.m_dicCloth)
                    {
                        if (cloth.Value.m_ItemInfo.m_nType == nItemID)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static bool CheckGroupIDCanBeUse(byte nGroupID)
        {
            // Compares only with m_nMaxGroups, without the VIP extra that GetFreeGroupID adds.
            if(nGroupID >= m_nMaxGroups)
            {
                Debug.LogError("CatWalkEquipData CheckGroupIDCanBeUse,nGroupID > m_nMaxGroups : " + nGroupID + "," + m_nMaxGroups);
                return false;
            }
            return true;
        }
        //从展示系统撤出后，需要释放所有数据
        public static void ReleaseData()
        {
            // MaxGroups, IsBoy and the mall-best values survive this reset.
            m_nRoleID = 0;
            if(m_listArrClothItem != null)
            {
                m_listArrClothItem.Clear();
                m_listArrClothItem = null;
            }
            if(m_dicClothItems != null)
            {
                m_dicClothItems.Clear();
                m_dicClothItems = null;
            }
        }
    }
}
