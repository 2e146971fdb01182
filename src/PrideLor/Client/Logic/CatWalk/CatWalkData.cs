/*
 * Keeps the client's static state for one catwalk season: the start tick of every stage, the
 * current stage, sign-up results, both sides' equipment counts, the season's scored attributes and
 * a countdown to the next stage. InitCatWalkInfo fills all of it from server data, and
 * RefreshCurrentTime overwrites one stage time and restarts the countdown. UpdateCatWalkTimeStage
 * must be polled for anything to move. It measures local elapsed time against the countdown,
 * advances the stage when the countdown runs out and fires callbacks registered through
 * AttachTimeStageCallBack. GetClothAttrTotalScore weighs a cloth's handbook attributes by the
 * season percentages, and ReleaseCatWalkData resets everything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.CatWalk
{
    public class CatWalkData
    {
        public CatWalkData()
        {
        }

        /// <summary>
        /// Start time in ticks of each stage, indexed by the numeric value of CatWalkTimeStage,
        /// with slot 0 standing for None.
        /// </summary>
        private static List<long> m_listTimeTicks;
        /// <summary>
        /// Local DateTime.Now ticks taken when the countdown was last rebased. The local time
        /// elapsed since then is subtracted from m_nMaxCountDown.
        /// </summary>
        private static long m_nClientTimeTicks;
        private static CatWalkTimeStage m_CatWalkTimeStage;
        private static uint m_nSignUpResA;
        private static uint m_nSignUpResB;
        private static uint m_nSignUpResC;
        private static bool m_isAlreadySignUp;
        private static bool m_hasEnemy = false;
        private static int m_nSelfEquipCount;
        private static int m_nTargetEquipCount;
        private static short m_nSeasonID;
        private static byte m_nPeriod;
        private static string m_strTitle;
        private static string m_strEnemyName;
        private static List<byte> m_listClothAttrs;
        private static Dictionary<byte, short> m_dicClothAttrScore;

        /// <summary>
        /// One combined delegate per stage, invoked when UpdateCatWalkTimeStage enters that stage.
        /// </summary>
        private static Dictionary<CatWalkTimeStage,Callback> m_dicTimeStageCallback;
        /// <summary>
        /// UpdateCatWalkTimeStage recomputes the countdown and advances the stage only while this
        /// is true.
        /// </summary>
        private static bool m_isRunCountDown;
        /// <summary>
        /// Seconds left at the moment m_nClientTimeTicks was taken. m_nCountDown is this value
        /// minus the local seconds elapsed since then.
        /// </summary>
        private static float m_nMaxCountDown;
        private static float m_nCountDown;

        private static bool m_isBattleFinsih;
        public static bool IsBattleFinsih
        {
            get { return m_isBattleFinsih; }
            set { m_isBattleFinsih = value; }
        }

        public static uint SignUpResA
        {
            get { return m_nSignUpResA; }
        }

        public static uint SignUpResB
        {
            get { return m_nSignUpResB; }
        }

        public static uint SignUpResC
        {
            get { return m_nSignUpResC; }
        }

        public static bool IsAlreadySignUp
        {
            get { return m_isAlreadySignUp; }
            set { m_isAlreadySignUp = value; }
        }

        public static bool HasEnemy
        {
            get { return m_hasEnemy; }
            set { m_hasEnemy = value; }
        }

        public static CatWalkTimeStage TimeStage
        {
            get { return m_CatWalkTimeStage; }
        }

        public static int OurEquipCount
        {
            get { return m_nSelfEquipCount; }
        }

        public static int EnemyEquipCount
        {
            get { return m_nTargetEquipCount; }
        }

        public static short SeasonID
        {
            get { return m_nSeasonID; }
        }

        /// <summary>
        /// The byte field is widened to short on return.
        /// </summary>
        public static short Period
        {
            get { return m_nPeriod; }
        }

        public static string StrTitle
        {
            get { return m_strTitle; }
        }

        public static string StrEnemyName
        {
            get { return m_strEnemyName; }
            set { m_strEnemyName = value; }
        }

        public static List<byte> ListTypes
        {
            get { return m_listClothAttrs; }
        }
        

        /// <summary>
        /// Changes only when UpdateCatWalkTimeStage runs or a countdown is restarted, so it is only
        /// as fresh as the last poll.
        /// </summary>
        public static float nCountDown
        {
            get { return m_nCountDown; }
        }

        /// <summary>
        /// Converts each server stage start time to ticks and stores it after a leading zero for
        /// None. Before the End stage, it also starts the countdown to the next stage.
        /// </summary>
        public static void InitCatWalkInfo(List<uint> listTimePos, uint nNowTimePos, short nSeasonID, byte nPeriod, 
            CatWalkTimeStage nState, bool isAlreadySignUp, short nOurCount, short nEnemyCount, string strTitle, string strEnemyName, List<byte> listClothAttrs,
            uint nSignUpResA, uint nSignUpResB, uint nSignUpResC, Dictionary<byte,short> dicClothAttrScore)
        {
            m_listTimeTicks = new List<long>();
            m_listTimeTicks.Add(0);//NONE时间为0,因为listTimePos不包含CatWalkTimeStage.None的时间
            for (int i = 0; i < listTimePos.Count; i++)
                m_listTimeTicks.Add(CommonFunc.ConvertSecondToDateTime(listTimePos[i]).Ticks);
            
            m_CatWalkTimeStage = nState;
            m_isAlreadySignUp = isAlreadySignUp;
            m_nSelfEquipCount = nOurCount;
            m_nTargetEquipCount = nEnemyCount;
            m_nSeasonID = nSeasonID;
            m_nPeriod = nPeriod;
            m_strTitle = strTitle;
            m_strEnemyName = strEnemyName;
            // An empty name leaves m_hasEnemy as it was, so an earlier true stays until
            // ReleaseCatWalkData or the setter changes it.
            if (!string.IsNullOrEmpty(strEnemyName))
            {
                m_hasEnemy = true;
            }
            // The list, and below it the score dictionary, are stored by reference, so
            // ReleaseCatWalkData's Clear calls empty the caller's objects too.
            m_listClothAttrs = listClothAttrs;

            m_nSignUpResA = nSignUpResA;
            m_nSignUpResB = nSignUpResB;
            m_nSignUpResC = nSignUpResC;
            m_dicClothAttrScore = dicClothAttrScore;

            // This is the rebase point for UpdateCatWalkTimeStage; from here on only local elapsed
            // time counts.
            m_nClientTimeTicks = DateTime.Now.Ticks;
            // End and later stages have no following stage, so no countdown runs. TimeStage + 1
            // must have an entry in the tick list.
            if (TimeStage < CatWalkTimeStage.End)
            {
                //倒数计时
                long targetTicks = GetStageTimeTick(TimeStage + 1);
                // The gap is measured against the server's current second rather than the local
                // clock. For example, a next stage at second 1200 with the server at 1080 gives
                // 120 s. If GetStageTimeTick returned 0, the value is negative and the next poll
                // advances the stage at once.
                long tickSpan = targetTicks - CommonFunc.ConvertSecondToDateTime(nNowTimePos).Ticks;
                m_nCountDown = (float)new TimeSpan(tickSpan).TotalSeconds;
                m_nMaxCountDown = m_nCountDown;
                m_isRunCountDown = true;
            }
        }

        //每次进入展示系统需要释放所有数据
        public static void ReleaseCatWalkData()
        {
            if (m_dicClothAttrScore != null)
            {
                // Clear runs before the reference is dropped, so the dictionary handed to
                // InitCatWalkInfo is emptied as well.
                m_dicClothAttrScore.Clear();
                m_dicClothAttrScore = null;
            }

            if (m_listTimeTicks != null)
            {
                m_listTimeTicks.Clear();
                m_listTimeTicks = null;
            }

            m_nClientTimeTicks = 0;
            m_CatWalkTimeStage = CatWalkTimeStage.None;
            m_nSignUpResA = 0;
            m_nSignUpResB = 0;
            m_nSignUpResC = 0;
            m_isAlreadySignUp = false;
            m_hasEnemy = false;
            m_nSelfEquipCount = 0;
            m_nTargetEquipCount = 0;
            m_nSeasonID = 0;
            m_nPeriod = 0;
            m_strTitle = null;
            m_strEnemyName = null;

            if (m_listClothAttrs != null)
            {
                m_listClothAttrs.Clear();
                m_listClothAttrs = null;
            }

            // Dropping the callbacks means every subscriber must attach again after a release.
            if (m_dicTimeStageCallback != null)
            {
                m_dicTimeStageCallback.Clear();
                m_dicTimeStageCallback = null;
            }

            // This stops UpdateCatWalkTimeStage until InitCatWalkInfo or RefreshCurrentTime starts
            // a new countdown.
            m_isRunCountDown = false;
            m_nMaxCountDown = 0;
            m_nCountDown = 0;

            m_isBattleFinsih = false;
        }

        public static void SetCatWalkClothCount(short nOurCount, short nEnemyCount)
        {
            m_nSelfEquipCount = nOurCount;
            m_nTargetEquipCount = nEnemyCount;
        }

        /// <summary>
        /// Makes sure seven slots exist and stores nTargetTime, converted to ticks, at the current
        /// stage's index. Existing slots are overwritten in place rather than appended.
        /// </summary>
        public static void RefreshCurrentTime(CatWalkTimeStage timeStage, uint nServerTime, uint nTargetTime)
        {
            if (m_listTimeTicks == null)
            {
                m_listTimeTicks = new List<long>();
            }

            // Pads the list with zeros up to COUNT entries, so a list that was null or short
            // becomes indexable for every stage.
            for(int i = 0;i<(byte)CatWalkTimeStage.COUNT;i++)
            {
                if (i >= m_listTimeTicks.Count)
                {
                    m_listTimeTicks.Add(0);
                }
                // Only the given stage's slot is written, and the other slots keep earlier ticks
                // or 0. m_CatWalkTimeStage itself is not changed here.
                if (i == (byte)timeStage)
                {
                    m_listTimeTicks[i] = CommonFunc.ConvertSecondToDateTime(nTargetTime).Ticks;
                }
            }

            // The countdown starts from the server's difference, for example target 1000 and
            // server 940 gives 60 s. m_nMaxCountDown and m_nClientTimeTicks are reset here too.
            long tickSpan = CommonFunc.ConvertSecondToDateTime(nTargetTime).Ticks - CommonFunc.ConvertSecondToDateTime(nServerTime).Ticks;
            m_nCountDown = (float)new TimeSpan(tickSpan).TotalSeconds;
            m_nMaxCountDown = m_nCountDown;
            m_nClientTimeTicks = DateTime.Now.Ticks;
            m_isRunCountDown = true;
        }
        

        public static void AttachTimeStageCallBack(CatWalkTimeStage timeStage,Callback callBack)
        {
            if(m_dicTimeStageCallback == null)
            {
                m_dicTimeStageCallback = new Dictionary<CatWalkTimeStage, Callback>();
            }

            // += chains delegates, so attaching the same method twice makes it run twice on each
            // change into that stage.
            if(m_dicTimeStageCallback.ContainsKey(timeStage))
            {
                m_dicTimeStageCallback[timeStage] += callBack;
            }
            else
            {
                m_dicTimeStageCallback.Add(timeStage, callBack);
            }
        }

        public static void RemoveTimeStageCallBack(CatWalkTimeStage timeStage, Callback callBack)
        {
            if (m_dicTimeStageCallback == null)
                return;

            if (m_dicTimeStageCallback.ContainsKey(timeStage) && m_dicTimeStageCallback[timeStage] != null)
            {
                m_dicTimeStageCallback[timeStage] -= callBack;
                // Removing the last delegate leaves null. Dropping the key keeps
                // UpdateCatWalkTimeStage's ContainsKey check from invoking a null delegate.
                if (m_dicTimeStageCallback[timeStage] == null)
                {
                    m_dicTimeStageCallback.Remove(timeStage);
                }
            }
        }

        public static long GetStageTimeTick(CatWalkTimeStage timeStage)
        {
            if (m_listTimeTicks != null)
            {
                // An out-of-range stage and a missing list both log an error and give 0 instead of
                // throwing.
                if ((int)timeStage < m_listTimeTicks.Count)
                {
                    return m_listTimeTicks[(int)timeStage];
                }
                else
                {
                    Debug.LogError("CatWalkData GetStageTime,m_listTimePos and timeStage not match, timeStage : " + timeStage);
                    return 0;
                }
            }
            else
            {
                Debug.LogError("CatWalkData GetStageTime,m_listTimePos can not be null.");
                return 0;
            }
        }

        public static void UpdateCatWalkTimeStage()
        {
            if (!m_isRunCountDown)
                return;

            // For example, 60 s left at rebase with 15 local seconds elapsed gives 45.
            m_nCountDown = m_nMaxCountDown - (float)new TimeSpan(DateTime.Now.Ticks - m_nClientTimeTicks).TotalSeconds;
            if (m_nCountDown <= 0)
            {
                // Advances exactly one stage per call, even when the countdown is overdue by more
                // than that.
                m_CatWalkTimeStage += 1;
                if(m_CatWalkTimeStage >= CatWalkTimeStage.End)
                {
                    m_nCountDown = 0;
                    m_isRunCountDown = false;
                }
                else
                {
                    // The new stage's length is the gap between its start tick and the next
                    // stage's start tick. So the tick list must hold an entry at stage + 1 for
                    // every stage before End.
                    TimeSpan tickSpan = new TimeSpan(m_listTimeTicks[(byte)m_CatWalkTimeStage+1] - m_listTimeTicks[(byte)m_CatWalkTimeStage]);
                    // The overshoot carries over: a countdown of -0.5 and a stage lasting 300 s
                    // gives 299.5.
                    m_nMaxCountDown = m_nCountDown + (float)tickSpan.TotalSeconds;
                    m_nClientTimeTicks = DateTime.Now.Ticks;
                }
                //time Stage状态刷新触发Callback
                if(m_dicTimeStageCallback != null && m_dicTimeStageCallback.ContainsKey(m_CatWalkTimeStage))
                {
                    m_dicTimeStageCallback[m_CatWalkTimeStage]();
                }
            }
        }

        public static bool IsCurrentSeasonAttr(byte nAttr)
        {
            if (m_listClothAttrs == null)
            {
                Debug.LogError("CatWalkData IsCurrentSeasonAttr, m_listClothAttrs can not be null.");
                return false;
            }
            return m_listClothAttrs.Contains(nAttr);
        }

        public static short GetClothAttrPercent(byte nAttr)
        {
            if(m_dicClothAttrScore == null)
            {
                Debug.LogError("CatWalkData GetClothAttrPercent, m_dicClothAttrScore can not be null.");
                return 0;
            }
            // Attributes missing from the season table weigh 0, which drops them from
            // GetClothAttrTotalScore.
            if (m_dicClothAttrScore.ContainsKey(nAttr))
            {
                return m_dicClothAttrScore[nAttr];
            }
            return 0;
        }

        public static float GetClothAttrTotalScore(uint clothID, uint stoneID)
        {
            float totalScore = 0;
            PrideLor.Client.Data.Handbook.CHandbookInfo info = PrideLor.Client.Data.StaticData.HandbookInfoMgr.GetHandBookInfo(clothID);
            // Handbook entries with an effect level of 1 or lower score 0 before any attribute is
            // read.
            if(info != null && info.mEffectLevel <= 1)
            {
                return 0;
            }
            if (info == null || info.mListClothAttr == null)
                return 0;

            if (info.mListClothAttr.Count > 0)
            {
                for (int i = 0; i < info.mListClothAttr.Count; i++)
                {
                    ClothAttributeInfo clothAttrInfo = info.mListClothAttr[i];
                    if (clothAttrInfo != null)
                    {
                        //衣服自身属性
                        byte attrGroup = PrideLor.Client.Data.StaticData.HandbookInfoMgr.GetAttrGroupByID(clothAttrInfo.m_nAttrID);
                        uint stoneAttrValue = 0;
                        //洗好属性后的数据同步，影响了相对属性的计算，这里需要加上附加保底属性值
                        if (stoneID != 0)
                        {
                            stoneAttrValue = PrideLor.Client.Data.StaticData.HandbookInfoMgr.GetAddedValueByAttrGroup(stoneID, attrGroup);
                        }

                        float clothAttributeValue = clothAttrInfo.m_nAttrValue + stoneAttrValue;
                        //服装属性与当前赛季比分配属性
                        short percent = GetClothAttrPercent(clothAttrInfo.m_nAttrID);

                        // For example, attribute 80 plus stone 20 at 35 percent gives 100 * 35 /
                        // 100 = 35. The product is a float, so fractions are kept.
                        float score = clothAttributeValue * (int)percent / 100;

                        totalScore += score;
                    }
                }
            }
            return totalScore;
        }

        public static CatWalkTimeStage GetCatWalkTimeStage(ETShowState tsState)
        {
            CatWalkTimeStage timeStage = CatWalkTimeStage.None;
            // Maps each server show state to the client stage of the same name. Any other value
            // logs an error and yields None.
            switch(tsState)
            {
                case ETShowState.ETShowState_None:
                    timeStage = CatWalkTimeStage.None;
                    break;
                case ETShowState.ETShowState_SigningUp:
                    timeStage = CatWalkTimeStage.SigningUp;
                    break;
                case ETShowState.ETShowState_Preparing:
                    timeStage = CatWalkTimeStage.Preparing;
                    break;
                case ETShowState.ETShowState_Entering:
                    timeStage = CatWalkTimeStage.Entering;
                    break;
                case ETShowState.ETShowState_Fighting:
                    timeStage = CatWalkTimeStage.Fighting;
                    break;
                case ETShowState.ETShowState_End:
                    timeStage = CatWalkTimeStage.End;
                    break;
                default:
                    Debug.LogError("CatWalkData GetCatWalkTimeStage, Error ETShowState.");
                    break;
            }
            return timeStage;
        }
    }

}
