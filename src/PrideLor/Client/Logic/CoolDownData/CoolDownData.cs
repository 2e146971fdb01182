/*
 * Stores item cooldowns as remaining whole seconds keyed by item type, all in static state.
 * SerializeCoolDownData replaces the list with clones and marks the data loaded. UpdateCoolDown
 * changes, adds or removes single entries. Update must be called with frame time; once at least a
 * second has built up, every positive duration drops by one. ClearData resets the list, the loaded
 * flag and the timer.
 */
using System.Collections.Generic;
using CoolDownInfo = PrideLor.Client.Network.Item.CoolDownInfo;

namespace PrideLor.Client.Logic.CoolDownData
{
    public class CoolDownData
    {
        public CoolDownData() { }

        static List<CoolDownInfo> m_ListCoolDownInfo = new List<CoolDownInfo>();

        static bool m_bIsCoolDownDataLoaded = false;
        public static bool IsCoolDownDataLoaded { get { return CoolDownData.m_bIsCoolDownDataLoaded; } }

        public static void SerializeCoolDownData(List<CoolDownInfo> coolDownList)
        {
            CoolDownData.m_bIsCoolDownDataLoaded = true;
            CoolDownData.m_ListCoolDownInfo.Clear();
            for (int i = 0; i < coolDownList.Count; i++)
            {
                CoolDownInfo info = coolDownList[i];
                if (info != null)
                {
                    // Entries are cloned, so later changes to the caller's list do not affect the
                    // stored ones.
                    CoolDownData.m_ListCoolDownInfo.Add(info.Clone());
                }
            }
        }


        public static void UpdateCoolDown(CoolDownInfo info)
        {
            if (info != null)
            {
                CoolDownInfo curInfo = GetCoolDownInfo(info.m_nType);
                if (curInfo != null)
                {
                    curInfo.m_nDuration = info.m_nDuration;
                    // A known type whose new duration is zero or below is removed. An unknown type
                    // is added as given, without cloning and without this check.
                    if (info.m_nDuration <= 0)
                    {
                        CoolDownData.m_ListCoolDownInfo.Remove(curInfo);
                    }
                }
                else
                {
                    CoolDownData.m_ListCoolDownInfo.Add(info);
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first entry of the type, or null.
        /// </summary>
        static CoolDownInfo GetCoolDownInfo(ushort itemType)
        {
            for (int i = 0; i < CoolDownData.m_ListCoolDownInfo.Count; i++)
            {
                if (CoolDownData.m_ListCoolDownInfo[i].m_nType == itemType)
                {
                    return CoolDownData.m_ListCoolDownInfo[i];
                }
            }
            return null;
        }

        public static int GetCoolDownTime(ushort itemType)
        {
            CoolDownInfo info = GetCoolDownInfo(itemType);
            if (info != null)
            {
                // Absent types and entries that counted down to 0 both report 0.
                return info.m_nDuration;
            }
            return 0;
        }


        public static void ClearData()
        {
            CoolDownData.m_bIsCoolDownDataLoaded = false;
            CoolDownData.m_ListCoolDownInfo.Clear();
            CoolDownData.m_CalcTime = 0;
        }
		#region 刷新时间相关

		public static void Update (float elapsedTime)
		{
            if (CoolDownData.m_ListCoolDownInfo.Count == 0)
            {
                return;
            }

			// Leftover time past a second is discarded on reset. Example: frames of 0.4, 0.4 and
			// 0.3 reach 1.1, trigger one tick, and the extra 0.1 is lost.
			CoolDownData.m_CalcTime += elapsedTime;
			if (CoolDownData.m_CalcTime >= 1.0f)
			{
				CoolDownData.UpdateDataTime ();
				CoolDownData.m_CalcTime = 0.0f; 
			}
		}
        static float m_CalcTime = 0f;
        static void UpdateDataTime()
        {
            for (int i = 0; i < CoolDownData.m_ListCoolDownInfo.Count; i++)
            {
                CoolDownInfo info = CoolDownData.m_ListCoolDownInfo[i];
                // Entries that reach 0 stay in the list; only UpdateCoolDown removes them.
                if (info.m_nDuration > 0)
                {
                    info.m_nDuration--;
                }
            }
        }
		#endregion
    }
}
