using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Couple;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Couple;
using PrideLor.Client.Network.SystemSetting;
using PrideLor.Client.Logic.Divorce;
using System.Collections.Generic;

namespace PrideLor.Client.Logic.Couple
{
    public class CoupleData
    {
        public static bool m_HasCouple = false;
        public static CoupleInfo m_MyCoupleInfo = new CoupleInfo();
        public static uint m_pairId = 0;

        //缓存引起情侣求婚拒绝的原因，方便读取
        private static Dictionary<int, string> m_RefuseReason = new Dictionary<int, string>();
        /// <summary>
        /// Prefix of the tip key, so reason id 3 looks up "CoupleApply_RefuseReason_3".
        /// </summary>
        private static string m_RefuseReasonStr = "CoupleApply_RefuseReason_";

        /// <summary>
        /// Returns Male when the main player's boy flag equals coupleIsBoy, and Female otherwise.
        /// For example, a boy whose m_nSmallRoleId is 0 gets Female. isBoy stays false when there
        /// is no main player or attribute, so the player then counts as not a boy.
        /// </summary>
        public static Sex_Type GetCoupleSex()
        {
            Sex_Type coupleSex = Sex_Type.Female;
            bool isBoy = false;
            bool coupleIsBoy = false;
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            if (mainPlayer != null)
            {
                PlayerAttr mainAttr = mainPlayer.RoleAttr;
                if (mainAttr != null)
                {
                    isBoy = mainAttr.IsBoy;
                }
            }
            // coupleIsBoy comes only from a nonzero m_nSmallRoleId in the cached info.
            if (m_MyCoupleInfo != null && m_MyCoupleInfo.m_nSmallRoleId != 0)
            {
                coupleIsBoy = true;
            }

            if (isBoy && coupleIsBoy)
            {
                coupleSex = Sex_Type.Male;
            }
            else if (!isBoy && !coupleIsBoy)
            {
                coupleSex = Sex_Type.Male;
            }
            return coupleSex;
        }

        /// <summary>
        /// Reads in a fixed order: the pair id, then the couple info, then divorce data only when
        /// the NewDivorce switch is on. This order must match the buffer's layout. Any pair id
        /// above 0 means a couple exists, and 0 means none.
        /// </summary>
        public static void SerializeCoupleData(NetReadBuffer DataIn)
        {
            m_pairId = DataIn.GetUInt();
            if (m_pairId > 0)
            {
                m_HasCouple = true;
            }
            else
            {
                m_HasCouple = false;
            }

            if (m_MyCoupleInfo != null)
            {
                m_MyCoupleInfo.DoDecode(DataIn);
            }

            if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.NewDivorce))
            {
                DivorceData.SerializeDivorceData(DataIn);
            }
        }

        /// <summary>
        /// Resets the listed fields in place instead of replacing the object, so references to
        /// m_MyCoupleInfo held elsewhere see the cleared values. m_pairId and m_nSmallRoleId keep
        /// their values.
        /// </summary>
        public static void ClearCoupleCache()
        {
            m_HasCouple = false;
            if (m_MyCoupleInfo != null)
            {
                //清空情侣信息缓存
                m_MyCoupleInfo.m_CoupleRoleId = 0;
                m_MyCoupleInfo.m_CoupleName = string.Empty;
                m_MyCoupleInfo.m_HasMarried = false;
                m_MyCoupleInfo.m_Intimacy = 0;
                m_MyCoupleInfo.m_CoupleTitle = 0;
                m_MyCoupleInfo.m_CoupleDate = 0u;
                m_MyCoupleInfo.m_WeddingDate = 0u;
                m_MyCoupleInfo.m_LoveDeclaration = string.Empty;
            }
        }
        //情侣关系成立
        public static void BeCouple(CoupleInfo info, uint pairId)
        {
            m_HasCouple = true;
            m_pairId = pairId;
            // Stores the passed object itself, so later Update calls here also change the caller's
            // CoupleInfo.
            m_MyCoupleInfo = info;
        }
        //结婚
        public static void BeMarried(uint weddingDate)
        {
            // Only a null cache is guarded against; in that case the change is logged and dropped.
            if (m_MyCoupleInfo != null)
            {
                m_MyCoupleInfo.m_HasMarried = true;
                m_MyCoupleInfo.m_WeddingDate = weddingDate;
            }
            else
            {
                Debug.Log("Be Married Error: m_MyCoupleInfo is null");
            }
        }
        //分手
        public static void BeSeparate()
        {
            ClearCoupleCache();
        }
        //更新亲密度
        public static void UpdateIntimacy(uint intimacy)
        {
            if (m_MyCoupleInfo != null)
            {
                m_MyCoupleInfo.m_Intimacy = intimacy;
            }
            else
            {
                Debug.Log("Update Intimacy Error: m_MyCoupleInfo is null");
            }
        }
        //更新情侣头衔
        public static void UpdateCoupleTitle(byte title, uint intimacy)
        {
            if (m_MyCoupleInfo != null)
            {
                // Title and intimacy arrive together and are set from one event.
                m_MyCoupleInfo.m_CoupleTitle = title;
                m_MyCoupleInfo.m_Intimacy = intimacy;
            }
            else
            {
                Debug.Log("Update Couple Title Error: m_MyCoupleInfo is null");
            }
        }
        //更新爱情宣言
        public static void UpdateLoveDeclaration(string declaration)
        {
            if (m_MyCoupleInfo != null)
            {
                m_MyCoupleInfo.m_LoveDeclaration = declaration;
            }
            else
            {
                Debug.Log("Update Love Declaration Error: m_MyCoupleInfo is null");
            }
        }
        //更新情侣昵称
        public static void UpdateCoupleName(string name)
        {
            if (m_MyCoupleInfo != null)
            {
                m_MyCoupleInfo.m_CoupleName = name;
            }
            else
            {
                Debug.Log("Update Couple Name Error: m_MyCoupleInfo is null");
            }
        }

        //获得情侣求婚拒绝原因
        public static string GetRefuseReason(int reasonId)
        {
            string ref_str;
            // An id already cached returns its text without a tip lookup.
            if (m_RefuseReason.ContainsKey(reasonId))
            {
                ref_str = m_RefuseReason[reasonId];
            }
            else
            {
                string str = m_RefuseReasonStr + reasonId;
                //从system文件中取
                string refuseReason = SystemTips.GetTipsContent(str);
                // A result equal to the key itself is treated as not found. Only found texts are
                // cached, so a missing id is looked up and logged again on every call.
                if (refuseReason != str)
                {
                    m_RefuseReason.Add(reasonId, refuseReason);
                    ref_str = m_RefuseReason[reasonId];
                }
                else
                {
                    // Any unknown id falls back to the text for reason 1.
                    ref_str = SystemTips.GetTipsContent(m_RefuseReasonStr + 1);
                    //如果没找到的话报错
                    Debug.LogError("Can't find tip: " + str + " in " + CommonValue.StaDataDir + "systemtip.txt or " + CommonValue.InStaDataDir + "systemtip.txt");
                }
            }
            return ref_str;
        }
    }
}
