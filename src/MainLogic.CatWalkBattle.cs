/*
 * Handles the catwalk team-battle server replies. Each handler casts the message to its concrete
 * reply type, then writes the result into static data holders (battle, rank, history, replay and
 * equipment data) or shows a tip box. The start-fighting handler sets up the runtime battle data.
 * The later fight-data, loading, score and end handlers update that same CatWalkBattleData, so
 * they depend on start-fighting having run first. When an insert or update of a cloth group
 * succeeds, the handler asks the server for the full cloth-group list again; when it fails, the
 * handler turns the error enum's name into a tip key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using PrideLor.Client.Common;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic;

public partial class MainLogic : NetMonoBehaviour
{
    #region Battle System

    private void OnCatWalkStartFighting(GameMsgBase msg)
    {
        // Builds one player-info entry per member of both teams, keyed by role ID, then hands both
        // teams and the combined entries to the battle data and starts the scene switch as a
        // coroutine.
        GameMsg_S2C_TShow_StartFighting retCmd = (GameMsg_S2C_TShow_StartFighting)msg;
        Dictionary<uint, CatWalkBattlePlayerInfo> dicPlayerInfos = new Dictionary<uint, CatWalkBattlePlayerInfo>();
        // The ID list and the sex list are read with the same index, so the sex list must be at
        // least as long as the ID list. Dictionary.Add throws if a role ID repeats, even when the
        // repeat is in the other team.
        for (int i = 0; i < retCmd.m_listTeamAID.Count; i++)
        {
            CatWalkBattlePlayerInfo playerInfo = new CatWalkBattlePlayerInfo();
            playerInfo.m_isBoy = retCmd.m_listTeamASex[i];
            // When the server sends no name for an ID, the error is logged and the entry is still
            // added with its name field left at its default.
            if (retCmd.m_dicIDtoName.ContainsKey(retCmd.m_listTeamAID[i]))
            {
                playerInfo.m_strName = retCmd.m_dicIDtoName[retCmd.m_listTeamAID[i]];
            }
            else
            {
                Debug.LogError("MainLogic OnCatWalkStartFighting,m_dicIDtoName not Contains ID;");
            }
            dicPlayerInfos.Add(retCmd.m_listTeamAID[i], playerInfo);
        }
        for (int i = 0; i < retCmd.m_listTeamBID.Count; i++)
        {
            CatWalkBattlePlayerInfo playerInfo = new CatWalkBattlePlayerInfo();
            playerInfo.m_isBoy = retCmd.m_listTeamBSex[i];
            if (retCmd.m_dicIDtoName.ContainsKey(retCmd.m_listTeamBID[i]))
            {
                playerInfo.m_strName = retCmd.m_dicIDtoName[retCmd.m_listTeamBID[i]];
            }
            else
            {
                Debug.LogError("MainLogic OnCatWalkStartFighting,m_dicIDtoName not Contains ID;");
            }
            dicPlayerInfos.Add(retCmd.m_listTeamBID[i], playerInfo);
        }
        CatWalkBattleData.InitCatWalkRuntimePK(retCmd.m_nFightRoomID,
            retCmd.m_nDanceGroupA,retCmd.m_listTeamAID,
            retCmd.m_nDanceGroupB,retCmd.m_listTeamBID, dicPlayerInfos);
        // Stores our own dance group ID next to the battle data so that it can be compared with
        // the two competing groups.
        CatWalkBattleData.SetMyDanceGroupID(MyDanceGroupData.m_MyGroupId);
        MainCoroutine.mainCoroutine.StartCoroutine(SwitchToCatWalk());
    }
    #endregion

    private void OnCatWalkEndFighting(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_EndFighting retCmd = (GameMsg_S2C_TShow_EndFighting)msg;
        CatWalkBattleData.SetWinGroupID(retCmd.m_nWinGroupID);
    }

    private void OnCatWalkRequestFightDataRes(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_RequestFightDataRes retCmd = (GameMsg_S2C_TShow_RequestFightDataRes)msg;
        // Last-round clothes are cleared before the new scores and clothes are applied, so a role
        // that is missing from this reply keeps no stale outfit.
        CatWalkBattleData.ClearAllLastRoundCloth();
        foreach (var kvPair in retCmd.m_dicScore)
        {
            CatWalkBattleData.SetCatWalkGroupScore(kvPair.Key, kvPair.Value);
        }
        foreach (var kvPair in retCmd.m_dicRoleClothes)
        {
            if (retCmd.m_dicRoleClothes.ContainsKey(kvPair.Key))
            {
                CatWalkBattleData.SetCurrentRoundCloth(kvPair.Key, kvPair.Value);
                // A role that is not in the online list is marked as 100% loaded, so the loading
                // display does not wait for a player who will never report progress.
                if (!retCmd.m_listOnlineRole.Contains(kvPair.Key))
                {
                    CatWalkBattleData.SetPlayerLoadProgress(kvPair.Key, 100);
                }
            }
            else
            {
                Debug.LogError("MainLogic OnCatWalkRequestFightDataRes,m_dicScore's ID not in m_dicRoleClothes");
            }
        }
    }

    private void OnCatWalkNotifyLoading(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_NotifyLoading retCmd = (GameMsg_S2C_TShow_NotifyLoading)msg;
        CatWalkBattleData.SetPlayerLoadProgress(retCmd.m_nRoleID, retCmd.m_nLoadingPercent);
    }

    private void OnCatWalkLoadingTimeout(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_LoadingTimeout retCmd = (GameMsg_S2C_TShow_LoadingTimeout)msg;
        // A timeout for the local player tears everything down in order: the scene component, then
        // the battle data, then a return to the amusement scene. A timeout for anyone else only
        // marks that role as fully loaded.
        if (retCmd.m_nRoleID == CommonLogicData.MainPlayerID)
        {
            if (CSceneBehaviour.Current != null)
            {
                // The scene is released only if the current scene object carries a CatWalkScene
                // component. The battle data is released and the scene switch happens even when
                // that component or the current scene is missing.
                CatWalkScene tCatWalkScene = CSceneBehaviour.Current.gameObject.GetComponent<CatWalkScene>();
                if (tCatWalkScene != null)
                {
                    tCatWalkScene.ReleaseCatWalkScene();
                }
                else
                {
                    Debug.LogError("MainLogic OnCatWalkLoadingTimeout,gtCatWalkScene can not be null.");
                }
            }
            else
            {
                Debug.LogError("MainLogic OnCatWalkLoadingTimeout,CSceneBehaviour.Current can not be null.");
            }
            CatWalkBattleData.ReleaseCatWalkBattleData();
            SwitchToCatWalkAmusement();

        }
        else
        {
            CatWalkBattleData.SetPlayerLoadProgress(retCmd.m_nRoleID, 100);
        }
    }

    private void OnCatWalkNotifyFightScore(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_NotifyFightScore retCmd = (GameMsg_S2C_TShow_NotifyFightScore)msg;
        CatWalkBattlePlayerInfo palyerInfo = CatWalkBattleData.GetCatWalkPlayerInfo(retCmd.m_nRoleID);
        // The cloth group's base score is scaled by the server's percentage. For example, a score
        // of 80 with an additional of 120 gives 80 * 120 / 100 = 96. That amount is added to the
        // player's own total.
        float finalScore = palyerInfo.m_ClothGroup.m_nScore * retCmd.m_nAdditional / 100;
        palyerInfo.m_nTotalScore += finalScore;
        palyerInfo.m_nTotalAdditional += retCmd.m_nAdditional;
        // The player's side (left or right) selects the group ID, and the same scaled score is
        // added on top of that group's running score.
        uint groupID = CatWalkBattleData.GetCatWalkGroupID(CatWalkBattleData.CheckPlayerIsLeftOrRight(retCmd.m_nRoleID));
        float previousScore = CatWalkBattleData.GetCatWalkGroupScore(groupID);
        CatWalkBattleData.SetCatWalkGroupScore(groupID, previousScore + finalScore);
    }

    //! 比武排行榜信息
    private void OnCatWalkGetRankInfos(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_GetRankListRes cmd = (GameMsg_S2C_TShow_GetRankListRes)msg;

        // Copies the own-group rank and the total count, then fills the rank slots from the list
        // and pads the result out to at least three slots.
        CatWalkRankData.SelfGroupRank = cmd.m_nMyRank;
        CatWalkRankData.MaxRankCount = cmd.m_nTotalCount;

        int max = 0;
        uint tempGroupID = 1;
        if (cmd.m_listGroupInfo != null)
        {
            for (; max < cmd.m_listGroupInfo.Count; ++max)
            {
                CatWalkRankData.AttachRankInfo(cmd.m_listGroupInfo[max].m_nRank, cmd.m_listGroupInfo[max]);
                // After the loop this variable holds the rank of the last received entry. It
                // starts at 1, so an empty list pads ranks 1, 2 and 3.
                tempGroupID = cmd.m_listGroupInfo[max].m_nRank;
            }
        }
        // The padding rank is the last received rank plus the current slot index. For example, one
        // entry ranked 5 leaves max at 1, so null entries are attached at ranks 6 and 7.
        for (; max < 3; ++max)
        {
            CatWalkRankData.AttachRankInfo((uint)(tempGroupID + max), null);
        }
    }

    //! 历史记录信息
    private void OnCatWalkGetHistoryInfos(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_GetHistoryRes cmd = (GameMsg_S2C_TShow_GetHistoryRes)msg;

        CatWalkHistoryData.MaxCount = (int)cmd.m_nTotalCount;
        // Each page holds three history slots, so the page number times 3 gives the first slot
        // index. For example, page 2 fills slots 6, 7 and 8.
        int tempCurPage = (int)cmd.m_nCurPage * 3;

        int max = 0;
        if (cmd.m_listHistorys != null)
        {
            int tempCount = cmd.m_listHistorys.Count;
            for (; max < tempCount; ++max)
            {
                CatWalkHistoryData.AttachHistoryInfo(tempCurPage + max, cmd.m_listHistorys[max]);
            }
        }
        // Any slots the page did not fill are set to null, which clears entries left over from an
        // earlier request for the same indices.
        for (; max < 3; ++max)
        {
            CatWalkHistoryData.AttachHistoryInfo(tempCurPage + max, null);
        }
    }

    private void OnCatWalkBattleEndResult(GameMsgBase msg)
    {
        // Only sets the finished flag; other code reads it to act on the battle result.
        CatWalkData.IsBattleFinsih = true;
    }

    //! 获取最期望的摇钱单品
    private void OnCatWalkMallBest(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_RequestMallBestRes cmd = (GameMsg_S2C_TShow_RequestMallBestRes)msg;
        // The flag is set even when the reply carries no item dictionary, so callers can tell that
        // a reply arrived.
        CatWalkEquipData.HasMallBest = true;

        if (cmd.m_dicMallBest != null)
        {
            List<CItemBase> tempIB = new List<CItemBase>();
            // Each entry value is turned into an item object; the keys are ignored and the items
            // keep the order in which the dictionary is enumerated.
            foreach (var kv in cmd.m_dicMallBest)
            {
                tempIB.Add(CItemBase.CreateItem(kv.Value));
            }

            CatWalkEquipData.SetMallBest(tempIB);
        }
        else
        {
            Debug.Log("MainLogic OnCatWalkMallBest,m_dicMallBest is null;");
        }
    }

    //! 收到服务器返回的回放列表
    private void OnCatWalkReplayList(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_GetRecordListRes tReplayListRes = (GameMsg_S2C_TShow_GetRecordListRes)msg;
        List<TShowRecord> tListCatWalkRecord = tReplayListRes.m_listRecords;
        List<CatWalkReplayInfo> tListReplayInfo = new List<CatWalkReplayInfo>();
        if (tListCatWalkRecord != null)
        {
            for (int i = 0, length = tListCatWalkRecord.Count; i < length; ++i)
            {
                TShowRecord tCatWalkRecord = tListCatWalkRecord[i];
                CatWalkReplayInfo tCatWalkReplayInfo = new CatWalkReplayInfo();

                // The position counter puts each group of a record into slot 0 or slot 1 of the
                // two-element arrays, in enumeration order. A record with more than two groups
                // would index past these arrays.
                int tempPosition = 0;
                uint[] tempGroup = new uint[2];
                List<uint>[] tempId = new List<uint>[2];
                Dictionary<uint, CatWalkBattlePlayerInfo> tempInfo =
                    new Dictionary<uint, CatWalkBattlePlayerInfo>();
                Dictionary<uint, List<TShowRecordRound>> tempReplayList = new Dictionary<uint, List<TShowRecordRound>>();
                foreach (var kv in tCatWalkRecord.m_dicGroups)
                {
                    tempGroup[tempPosition] = kv.Value.m_nDanceGroupID;
                    tempId[tempPosition] = kv.Value.m_listPlayersID;
                    // The rounds are keyed by the record's own group key. Player infos from both
                    // groups go into one dictionary, so a role ID must be unique across the
                    // record.
                    tempReplayList.Add(kv.Key, kv.Value.m_listRounds);


                    int tempCount = kv.Value.m_listPlayersID.Count;
                    for (int j = 0; j < tempCount; ++j)
                    {
                        CatWalkBattlePlayerInfo palyerInfo = new CatWalkBattlePlayerInfo();
                        palyerInfo.m_isBoy = kv.Value.m_listPlayersIsBody[j];
                        uint tempPlayerId = kv.Value.m_listPlayersID[j];
                        if (kv.Value.m_dicNames.ContainsKey(tempPlayerId))
                        {
                            palyerInfo.m_strName = kv.Value.m_dicNames[tempPlayerId];
                        }
                        else
                        {
                            Debug.LogError("MainLogic OnClickReplay,TShowRecordGroup."
                                               +"m_dicNames not Contains ID;" + tempPlayerId);
                        }
                        tempInfo.Add(tempPlayerId, palyerInfo);
                    }
                    ++tempPosition;
                }

                bool tIsWin = false;
                // The win flag is relative to the local player: it is true only when our own group
                // is the recorded winner.
                if (MyDanceGroupData.m_MyGroupId == tCatWalkRecord.m_nWinGroup)
                {
                    tIsWin = true;
                }

                // The arguments are ordered so that the winning group and its players always come
                // first, whichever slot the winner happened to occupy.
                if (tCatWalkRecord.m_nWinGroup == tempGroup[0])
                {
                    tCatWalkReplayInfo.InitCatWalkReplayInfo(tIsWin, tCatWalkRecord.m_nWinGroup, tempGroup[0]
                        , tempId[0], tempGroup[1], tempId[1],  tempInfo, tempReplayList);
                }
                else
                {
                    tCatWalkReplayInfo.InitCatWalkReplayInfo(tIsWin, tCatWalkRecord.m_nWinGroup, tempGroup[1]
                                                        , tempId[1], tempGroup[0], tempId[0], tempInfo, tempReplayList);
                }

                tListReplayInfo.Add(tCatWalkReplayInfo);
            }
        }

        // The total count is updated before the page is attached, so the stored page and the total
        // come from the same reply.
        CatWalkReplayData.TotalCount = tReplayListRes.m_nTotalCount;

        CatWalkReplayData.AttachCatWalkReplayInfo(tReplayListRes.m_nCurPage, tListReplayInfo);
    }

    //! waitting for next round
    private void OnCatWalkWaittingNextRound(GameMsgBase msg)
    {
        // Only shows a confirmation tip; no battle data changes.
        TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("CatWalkPK_WaittingNextRound"));
    }

    private void OnCatWalkInsertClothGroupRes(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_InsertClothGroupRes tRes = (GameMsg_S2C_TShow_InsertClothGroupRes)msg;
        // The code treats the Unknown result as success.
        if (ETShowErrorCode.TShowErrorCode_Unknown == tRes.m_eResult)
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("CatWalkInsertClothGroupSuc"));
            GameMsg_C2S_TShow_RequestRoleClothGroups tNotify = new GameMsg_C2S_TShow_RequestRoleClothGroups();
            tNotify.m_nRoleID = CommonLogicData.MainPlayerID;
            NetworkMgr.SendMsg(tNotify);
            // On success the full cloth-group list is requested again so local data matches the
            // server, and the wait indicator keys on the reply to that request.
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_TShow_RequestRoleClothGroupsRes);
        }
        else
        {
            // The error enum's name is split on underscores and only the second segment is kept. A
            // value named Prefix_Suffix becomes the tip key TShowErrorCode_Suffix, and any
            // segments after the second are dropped.
            string tKey = tRes.m_eResult.ToString();
            string[] tResult = tKey.Split(new char[] { '_' });
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("TShowErrorCode_" + tResult[1]));
        }
    }

    // 更新搭配方案的结果
    void OnCatWalkUpdateClothGroupRes(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_UpdateClothGroupRes tRes = (GameMsg_S2C_TShow_UpdateClothGroupRes)msg;
        // Follows the same success and failure path as the insert reply, including the same
        // success tip and the re-request of the role's cloth groups.
        if (ETShowErrorCode.TShowErrorCode_Unknown == tRes.m_nResult)
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("CatWalkInsertClothGroupSuc"));
            GameMsg_C2S_TShow_RequestRoleClothGroups tNotify = new GameMsg_C2S_TShow_RequestRoleClothGroups();
            tNotify.m_nRoleID = CommonLogicData.MainPlayerID;
            NetworkMgr.SendMsg(tNotify);
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_TShow_RequestRoleClothGroupsRes);
        }
        else
        {
            string tKey = tRes.m_nResult.ToString();
            string[] tResult = tKey.Split(new char[] { '_' });
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("TShowErrorCode_" + tResult[1]));
        }
    }

    //! 删除搭配方案的结果
    void OnCatWalkDeleteClothGroup(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_DeleteClothGroupRes tRes = (GameMsg_S2C_TShow_DeleteClothGroupRes)msg;
        if (ETShowErrorCode.TShowErrorCode_Unknown == tRes.m_eResult)
        {
            // On success the listed group indices are removed from local data one by one. Unlike
            // insert and update, this handler does not re-request the list from the server.
            List<Byte> tList = tRes.m_listGroups;
            if (tList != null)
            {
                for (int i = 0; i < tList.Count; ++i)
                {
                    CatWalkEquipData.DeleteClothGroup(tList[i]);
                }
            }
   
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ETShowDeleteClothGroupRes_Success"));
        }
        else
        {
            string tKey = tRes.m_eResult.ToString();
            string[] tResult = tKey.Split(new char[] {'_'});
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("TShowErrorCode_" + tResult[1]));
        }

         
    }


    void OnCatWalkGetReplayCountRes(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_GetRecordListCountRes retCmd = (GameMsg_S2C_TShow_GetRecordListCountRes)msg;

        // Stores the total replay count before opening the replay UI synchronously, so the UI can
        // read the count when it opens.
        CatWalkReplayData.TotalCount = retCmd.m_nTotalCount;

        UIMgr.ShowUISync(UIFlag.ui_catwalkreplay, null, null);
    }
}
