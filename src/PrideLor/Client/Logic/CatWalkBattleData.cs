/*
 * Holds the state of one two-team catwalk match in static fields shared by every caller.
 * InitCatWalkRuntimePK stores the room, both team IDs, both member lists and the per-player info
 * map. SetMyDanceGroupID records the local player's team, which becomes the left side, with the
 * other team on the right. During play the setters record outfits, scores, loading progress and
 * the winning team, and ReleaseCatWalkBattleData resets everything to zeros and nulls. Most
 * per-player calls read the info map directly, so InitCatWalkRuntimePK must run first.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Network.CatWalk;

namespace PrideLor.Client.Logic
{
	namespace CatWalk
    {
        /// <summary>
        /// Per-player entry in the map passed to InitCatWalkRuntimePK; the battle data changes
        /// these objects in place and never replaces them.
        /// </summary>
        public class CatWalkBattlePlayerInfo
        {

            /// <summary>
            /// 是否男性
            /// </summary>
            public bool m_isBoy;
            /// <summary>
            /// 该玩家本里名称
            /// </summary>
            public string m_strName;
            /// <summary>
            /// 累计额外分数
            /// </summary>
            public int m_nTotalAdditional;
            /// <summary>
            /// 本轮额外分数
            /// </summary>
            public int m_nCurRoundAdditional;
            /// <summary>
            /// 累计总分
            /// </summary>
            public float m_nTotalScore;
            /// <summary>
            /// 加载进度(0-100)
            /// </summary>
            public byte m_nLoadingProgress;
            /// <summary>
            /// 本轮穿着
            /// </summary>
            public TShowClothGroup m_ClothGroup ;
        }
        public class CatWalkBattleData
        {
			public const byte CatWalkMemberCount = 3;
           
			static uint m_nRoomID  = 0 ;
			static public uint RoomID
			{
				get { return m_nRoomID ; }
			}
            
			
            /// <summary>
            /// 是否为录像
            /// </summary>
            static bool m_isReplay=false ;
            static public bool IsReplay
			{
				get { return m_isReplay ; }
			}

			/// <summary>
			/// 当前轮数
			/// </summary>
			static byte m_nCurrentRound = 0 ;
			
            /// <summary>
            /// 服务器告知穿着结果，选择方成功分数最高的队伍id,0表示没得到结果
            /// </summary>
            private static uint m_nWinGroupID = 0;
			/// <summary>
			/// A winning team ID of 0 means no result yet, so HasResult stays false until
			/// SetWinGroupID receives a nonzero ID.
			/// </summary>
			static public bool HasResult
			{
				get { return m_nWinGroupID != 0 ; }
			}
			/// <summary>
			/// Check HasResult first: before a result the stored winner is 0, so the comparison
			/// only means something once a team has won.
			/// </summary>
			static public bool IsWin
			{
				get { return m_nWinGroupID == m_nMyGroupID; }
			}

            /// <summary>
            /// 该玩家队伍id
            /// </summary>
            static uint m_nMyGroupID = 0 ;

            /// <summary>
            /// A队队伍id
            /// </summary>
            static uint m_nGroupAID = 0;
            
            /// <summary>
            /// A队玩家id列表
            /// </summary>
            static List<uint> m_listTeamA ;
           
            /// <summary>
            /// B队队伍id
            /// </summary>
            static uint m_nGroupBID = 0;
           
            /// <summary>
            /// B队队员id列表
            /// </summary>
            static List<uint> m_listTeamB ;
           
            /// <summary>
            /// 返回轮数 0起始
            /// </summary>
            static public int RoundCount
			{
				// Counts calls to SelectNextRound since the last release, starting at 0.
				get { return m_nCurrentRound ; }
			}

            /// <summary>
            /// 各队累计分数
            /// </summary>
            static Dictionary<uint, float> m_dicGroupIDtoTotalScore;

            /// <summary>
            /// 临时保存玩家本轮比赛的数据
            /// </summary>
            static Dictionary<uint, CatWalkBattlePlayerInfo> m_dicCurrentRoundCloth;
           
            /// <summary>
            /// 释放战斗数据
            /// </summary>
            static public void ReleaseCatWalkBattleData()
			{
				m_nRoomID  = 0 ;			
				m_isReplay = false ;
				m_nCurrentRound = 0 ;				
				m_nWinGroupID = 0;
				m_nMyGroupID = 0 ;
				m_nGroupAID = 0;
				// Clear empties the very lists passed to InitCatWalkRuntimePK, because those
				// objects were stored rather than copied; the info map below is emptied the same
				// way.
				if(m_listTeamA != null) m_listTeamA.Clear() ;
				m_listTeamA = null ;
				m_nGroupBID = 0;
				if(m_listTeamB != null) m_listTeamB.Clear() ;
				m_listTeamB = null ;
                if(m_dicGroupIDtoTotalScore != null)
				{
					m_dicGroupIDtoTotalScore.Clear() ;
					m_dicGroupIDtoTotalScore = null ;
				}
				
                if(m_dicCurrentRoundCloth != null)
				{
					m_dicCurrentRoundCloth.Clear() ;
					m_dicCurrentRoundCloth = null ;
				}
            }
			
			/// <summary>
			/// Keeps references to the caller's lists and map. It sets neither the player's team,
			/// the winner nor the round, so SetMyDanceGroupID must also be called before the side
			/// lookups work.
			/// </summary>
			static public void InitCatWalkRuntimePK(uint nRoomID, uint nGroupAID, List<uint> listTeamA, uint nGroupBID, List<uint> listTeamB, Dictionary<uint,CatWalkBattlePlayerInfo> dicCurrentRoundCloth)
			{
				m_nRoomID = nRoomID ;
                
                m_nGroupAID = nGroupAID;
                m_listTeamA = listTeamA;
                m_nGroupBID = nGroupBID;
                m_listTeamB = listTeamB;
                m_dicCurrentRoundCloth = dicCurrentRoundCloth;
				
			}
			
            /// <summary>
            /// 收到其他玩家穿着信息
            /// </summary>
            /// <param name="nRole"></param>
            /// <param name="clothGroup"></param>
            static public void ChangePlayerCloths(uint nRole, TShowClothGroup clothGroup)
            {
				// Only swaps the outfit; unlike SetCurrentRoundCloth it adds nothing to the total
				// score. An unknown role is logged and otherwise ignored.
				if(m_dicCurrentRoundCloth.ContainsKey(nRole))
				{
					m_dicCurrentRoundCloth[nRole].m_ClothGroup = clothGroup;
				}
				else
				{
        			UnityEngine.Debug.LogError("CatWalkBattleData ChangePlayerCloths , m_dicCurrentRoundCloth not ContainsKey ID: "+nRole);
				}
            }

            /// <summary>
            /// 设置转入玩家所在舞团
            /// </summary>
            /// <param name="nGroupID"></param>
            static public void SetMyDanceGroupID(uint nGroupID)
            {
                m_nMyGroupID = nGroupID;
            }

            static public void SelectNextRound()
            {
				m_nCurrentRound ++ ;
            }

            /// <summary>
            /// 根据比例获取舞姿等级
            /// </summary>
            /// <param name="nPercent"></param>
            /// <returns></returns>
            public static int GetPoseLevel(byte nPercent)
            {
                // Bands: exactly 100 gives 4, 76 to 99 gives 3, 51 to 75 gives 2, 26 to 50 gives
                // 1, and anything else (0 to 25 and 101 to 255) gives 0. For example, 80 gives 3
                // and 25 gives 0.
                if (nPercent == 100)
                {
                    return 4;
                }
                else if (nPercent <= 99 && nPercent > 75)
                {
                    return 3;
                }
                else if (nPercent <= 75 && nPercent > 50)
                {
                    return 2;
                }
                else if (nPercent <= 50 && nPercent > 25)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
			
            static public bool IsPlayerHasCurrentRoundCloth(uint nRoleID)
            {
                // True only when the role is in the map and already has an outfit; a missing map
                // or an unknown role logs an error and gives false.
                if (m_dicCurrentRoundCloth == null)
                {
                    UnityEngine.Debug.LogError("CatWalkBattleData IsPlayerHasCurrentRoundCloth , m_dicCurrentRoundCloth can not be null.");
                    return false;
                }
				if(m_dicCurrentRoundCloth.ContainsKey(nRoleID))
				{
					if(m_dicCurrentRoundCloth [nRoleID].m_ClothGroup==null)
					{
						return false ;
					}
					else
					{
						return true;
					}
				}
				else
				{
        			UnityEngine.Debug.LogError("CatWalkBattleData IsPlayerHasCurrentRoundCloth , m_dicCurrentRoundCloth not Contains id : "+nRoleID);
					return false ;
				}
            }

			static public uint GetCatWalkGroupID(bool isLeft)
			{
				 // The player's team must match A or B; otherwise an error is logged and 0 is
				 // returned for either side.
				 if (m_nMyGroupID != m_nGroupAID && m_nMyGroupID != m_nGroupBID)
                {
                    UnityEngine.Debug.LogError("CatWalkBattleData ListLeftTeamIDs,m_nMyGroupID not same A&&B's ID: " + m_nMyGroupID + "  " + m_nGroupAID + "  " + m_nGroupBID);
                    return 0;
                }

                // Left is the player's own team and right is the other one. With A = 10, B = 20
                // and the player on 20, left gives 20 and right gives 10.
                if (isLeft)
                {
                    if (m_nMyGroupID == m_nGroupAID)
                    {
                        return m_nGroupAID;
                    }
                    else if (m_nMyGroupID == m_nGroupBID)
                    {
                        return m_nGroupBID;
                    }
                    //这个理论上不可能
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    // If A and B both equal the player's team, no other team exists and 0 is
                    // returned.
                    if (m_nMyGroupID != m_nGroupAID)
                    {
                        return m_nGroupAID;
                    }
                    else if (m_nMyGroupID != m_nGroupBID)
                    {
                        return m_nGroupBID;
                    }
                    else
                    {
                        return 0;
                    }
                }
			}

			static public float GetCatWalkGroupScore(uint nGroupID)
			{
				// An unknown team, or no scores recorded since the last release, reads as 0.
				if(m_dicGroupIDtoTotalScore != null && m_dicGroupIDtoTotalScore.ContainsKey(nGroupID))
				{
					return m_dicGroupIDtoTotalScore[nGroupID] ;
				}

				return 0 ;
			}

            /// <summary>
            /// 获取指定队伍指定位置人员roleid
            /// </summary>
            /// <param name="isLeft"></param>
            /// <param name="nIndex"></param>
            /// <returns></returns>
            static public uint GetCatWalkTeamMemberRoleID(bool isLeft,int nIndex)
			{
				// Needs the player's team to match A or B, because a null list from
				// GetCatWalkTeamIDs is used here without a check. An index at or past the team
				// size returns 0.
				List<uint> listTeam = GetCatWalkTeamIDs(isLeft) ;
				if(nIndex<listTeam.Count)
				{
					return listTeam[nIndex] ;
				}
				return 0 ;
			}
			
            /// <summary>
            /// 获取指定队伍人员roleid列表
            /// </summary>
            /// <param name="isLeft"></param>
            /// <returns></returns>
			static public List<uint> GetCatWalkTeamIDs(bool isLeft)
			{
				// Same side rule as GetCatWalkGroupID, but it returns the stored member list
				// itself, not a copy, or null when the player's team matches neither.
				if (m_nMyGroupID != m_nGroupAID && m_nMyGroupID != m_nGroupBID)
                {
                    UnityEngine.Debug.LogError("CatWalkBattleData ListLeftTeamIDs,m_nMyGroupID not same A&&B's ID: " + m_nMyGroupID + "  " + m_nGroupAID + "  " + m_nGroupBID);
                    return null ;
                }

                if (isLeft)
                {
                    if (m_nMyGroupID == m_nGroupAID)
                    {
                        return m_listTeamA;
                    }
                    else if (m_nMyGroupID == m_nGroupBID)
                    {
                        return m_listTeamB;
                    }
                    //这个理论上不可能
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    if (m_nMyGroupID != m_nGroupAID)
                    {
                        return m_listTeamA;
                    }
                    else if (m_nMyGroupID != m_nGroupBID)
                    {
                        return m_listTeamB;
                    }
                    else
                    {
                        return null;
                    }
                }
			}

            /// <summary>
            /// 根据role获取玩家信息
            /// </summary>
            /// <param name="nRoleID"></param>
            /// <returns></returns>
            static public CatWalkBattlePlayerInfo GetCatWalkPlayerInfo(uint nRoleID)
            {
				
				// Returns the shared info object, so any change a caller makes shows in the battle
				// data; an unknown role gives null.
				if(m_dicCurrentRoundCloth.ContainsKey(nRoleID))
				{
					return m_dicCurrentRoundCloth[nRoleID] ;
				}
				return null ;
			}
			
			/// <summary>
			/// 清除队伍上一轮身上的衣服
			/// </summary>
			static public void ClearAllLastRoundCloth()
			{
				// Resets outfit, total extra score, total score and loading progress for every
				// player; name, gender and this round's extra score stay unchanged.
				foreach(KeyValuePair<uint, CatWalkBattlePlayerInfo> pair in m_dicCurrentRoundCloth)
				{
					pair.Value.m_ClothGroup = null;
					pair.Value.m_nTotalAdditional = 0;
					pair.Value.m_nTotalScore = 0;
					pair.Value.m_nLoadingProgress = 0;
				}
			}


            /// <summary>
            /// 记录各队分数
            /// </summary>
            /// <param name="nGroupID"></param>
            /// <param name="nScore"></param>
            static public void SetCatWalkGroupScore(uint nGroupID, float nScore)
            {
                // The score map is created on first use here and dropped again by
                // ReleaseCatWalkBattleData.
                if (m_dicGroupIDtoTotalScore == null)
                {
                    m_dicGroupIDtoTotalScore = new Dictionary<uint, float>();
                }

                // A repeated call for the same team overwrites its score instead of adding to it.
                if(m_dicGroupIDtoTotalScore.ContainsKey(nGroupID))
				{
					m_dicGroupIDtoTotalScore[nGroupID] = nScore ;
				}
				else
				{
                	m_dicGroupIDtoTotalScore.Add(nGroupID, nScore);
				}
            }
			
            static public void SetCurrentRoundCloth(uint nRoleID,TShowClothGroup curRoundCloth)
            {
				if(m_dicCurrentRoundCloth.ContainsKey(nRoleID))
				{
					// Adds the outfit's score to the running total before storing the outfit; a
					// total of 12.5 and an outfit score of 3 give 15.5.
					m_dicCurrentRoundCloth[nRoleID].m_nTotalScore += curRoundCloth.m_nScore ;
					m_dicCurrentRoundCloth[nRoleID].m_ClothGroup = curRoundCloth ;
				}
				else
				{
					UnityEngine.Debug.LogError("CatWalkBattleData SetCurrentRoundCloth,m_dicCurrentRoundCloth not ContainsKey: "+nRoleID) ;
				}
            }

            static public void SetWinGroupID(uint nGroupID)
            {
                m_nWinGroupID = nGroupID;

            }

            /// <summary>
            /// 指定id的人是否在左侧队伍
            /// </summary>
            /// <param name="nRoleID"></param>
            /// <returns>true为左侧</returns>
            static public bool CheckPlayerIsLeftOrRight(uint nRoleID)
            {
                // True when the role is in the player's own, left-side team; this relies on
                // GetCatWalkTeamIDs returning a list.
                List<uint> listLeftTeamIDs = GetCatWalkTeamIDs(true);
                if (listLeftTeamIDs.Contains(nRoleID))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
			
            static public void CleatAllPlayerLoadProgress()
			{
				// Zeroes every player's progress, so CheckIsAllPlayerLoadFinish reports false
				// until each player reports 100 again.
				foreach(KeyValuePair<uint, CatWalkBattlePlayerInfo> pair in m_dicCurrentRoundCloth)
				{
					pair.Value.m_nLoadingProgress = 0 ;
				}
			}
            /// <summary>
            /// 当前阶段玩家加载进度更新
            /// </summary>
            /// <param name="nRoleID"></param>
            /// <param name="nProgress"></param>
			static public void SetPlayerLoadProgress(uint nRoleID, byte nProgress)
			{
				// Stores the value as given; CheckIsAllPlayerLoadFinish counts a player as done
				// only at exactly 100.
				if(m_dicCurrentRoundCloth.ContainsKey(nRoleID))
				{
					m_dicCurrentRoundCloth[nRoleID].m_nLoadingProgress = nProgress ;
				}
				else
				{
					UnityEngine.Debug.LogError("CatWalkBattleData SetPlayerLoadProgress,m_dicCurrentRoundCloth no key : "+nRoleID) ;
				}
			}
			
            static public bool CheckIsAllPlayerLoadFinish()
            {
                if (m_dicCurrentRoundCloth == null)
                {
                    UnityEngine.Debug.LogError("CatWalkBattleData CheckIsAllPlayerLoadFinish,m_dicCurrentRoundCloth can not be null.");
                    return false;
                }
                // An empty map counts as fully loaded; the loop stops at the first player whose
                // progress is not exactly 100.
                bool isAllLoad = true;
                foreach (KeyValuePair<uint, CatWalkBattlePlayerInfo> user in m_dicCurrentRoundCloth)
                {
                    if (user.Value.m_nLoadingProgress != 100)
                    {
                        isAllLoad = false;
                        break;
                    }
                }
                return isAllLoad;
            }
        }
    }
}
