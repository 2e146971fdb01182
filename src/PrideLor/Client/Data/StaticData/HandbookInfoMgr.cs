/*
 * Forwards every handbook query to one CHandbookInfoMgr, which is built and loaded from
 * Handbook.bytes under Resources.RootPath on the first query. All methods go through the Mgr
 * property, so whichever one is called first pays the load cost. Later calls reuse the same
 * instance for the rest of the run.
 */
using System.Collections.Generic;
using System.IO;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Handbook;
using UnityEngine;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The handbook tables, read once from the file Resources/Data/Handbook.bytes in CHandbookInfoMgr's layout.
    /// </summary>
    public class HandbookInfoMgr
    {
        private static CHandbookInfoMgr s_Mgr;

        /// <summary>
        /// Lazy getter: the static field stays null until the first access and then holds the
        /// instance. Nothing resets it, so the file is read at most once per run.
        /// </summary>
        private static CHandbookInfoMgr Mgr
        {
            get
            {
                if (s_Mgr == null)
                {
                    // s_Mgr is assigned before Load runs. If Load throws, that instance stays in
                    // place and is not loaded again on later calls.
                    s_Mgr = new CHandbookInfoMgr();
                    s_Mgr.Load(new XQFileStream(Path.Combine(Resources.RootPath, "Data/Handbook.bytes")));
                }
                return s_Mgr;
            }
        }

        public static CHandbookInfo GetHandBookInfo(uint id)
        {
            return Mgr.GetHandBookInfo(id);
        }

        public static string GetAttrSpriteNameByID(byte attrID)
        {
            return Mgr.GetAttrSpriteNameByID(attrID);
        }

        public static bool CheckHasEffectStone(uint stoneID)
        {
            return Mgr.CheckHasEffectStone(stoneID);
        }

        public static List<string> GetGroupAttrSpriteNameByGroupID(byte groupID)
        {
            return Mgr.GetGroupAttrSpriteNameByGroupID(groupID);
        }

        public static byte GetAttrGroupByID(byte attrID)
        {
            return Mgr.GetAttrGroupByID(attrID);
        }

        public static List<byte> GetGroupAttrIDByGroupID(byte groupID)
        {
            return Mgr.GetGroupAttrIDByGroupID(groupID);
        }

        public static uint GetAddedValueByAttrGroup(uint stoneID, byte groupID)
        {
            return Mgr.GetAddedValueByAttrGroup(stoneID, groupID);
        }

        public static List<StoneAddedValueInfo> GetTopGroupByID(uint stoneID, int count)
        {
            return Mgr.GetTopGroupByID(stoneID, count);
        }

        public static List<StoneAddedValueInfo> GetGroupListByID(uint stoneID)
        {
            return Mgr.GetGroupListByID(stoneID);
        }
    }
}
