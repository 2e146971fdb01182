using PrideLor.Client.Common;
using PrideLor.Client.Data.Handbook;
using UnityEngine;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The handbook tables, read once from Resources/Data/Handbook in CHandbookInfoMgr's layout.
    /// </summary>
    public static class HandbookInfoMgr
    {
        private static CHandbookInfoMgr s_Mgr;

        private static CHandbookInfoMgr Mgr
        {
            get
            {
                if (s_Mgr == null)
                {
                    s_Mgr = new CHandbookInfoMgr();
                    TextAsset asset = Resources.Load("Data/Handbook") as TextAsset;
                    if (asset != null)
                    {
                        s_Mgr.Load(new XQFileStream(asset.bytes));
                    }
                }
                return s_Mgr;
            }
        }

        public static CHandbookInfo GetHandBookInfo(uint id)
        {
            return Mgr.GetHandBookInfo(id);
        }

        public static byte GetAttrGroupByID(byte attrID)
        {
            return Mgr.GetAttrGroupByID(attrID);
        }

        public static uint GetAddedValueByAttrGroup(uint stoneID, byte groupID)
        {
            return Mgr.GetAddedValueByAttrGroup(stoneID, groupID);
        }
    }
}
