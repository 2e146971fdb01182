/*
 * Drives the catwalk event's main window from the shared CatWalkData state. It shows the title,
 * style icons, season, period, opponent text and a live countdown, and sets the main button's
 * label and enabled state from the current time stage. OnShowWnd subscribes OnTimeStageChange to
 * every stage and OnHideWnd removes the same subscriptions, while the net replies for sign-up,
 * enemy name and battle end are registered once in Start. The rule, schedule, rank and reward tabs
 * are toggled through ReleaseLastTabPage, so opening one through its button closes whichever tab
 * was open. Closing the window releases the catwalk, rank and reward data and returns to the world
 * scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.UI;
using PrideLor.Client.Common;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Logic;
using PrideLor.Client.Data;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Data.GeneEffect;

public class CatWalkMainUI_Control : UIWnd
{
    [SerializeField]
    private CatWalkMainUI_Rule m_tabRule = null;
    [SerializeField]
    private CatWalkMainUI_Schedule m_tabSchedule = null;
    [SerializeField]
    private CatWalkMainUI_Rank m_tabRank = null;
    [SerializeField]
    private CatWalkMainUI_Reward m_tabReward = null;
    [SerializeField]
    private GameObject m_objHistoryMsgPoint = null;
    [SerializeField]
    private GameObject m_objRewardMsgPoint = null;

    [SerializeField]
    private UIImageButton m_btnMain = null;
    [SerializeField]
    private UILabel m_txtBtn = null;

    [SerializeField]
    private UILabel m_txtTitle = null;
    /// <summary>
    /// OnShowWnd fills this array by position in CatWalkData.ListTypes, so that list may hold no
    /// more entries than the array has sprites.
    /// </summary>
    [SerializeField]
    private UISprite[] m_arrPicStyle = new UISprite[5];
    [SerializeField]
    private UICenterGrid m_GridStyle = null;
    [SerializeField]
    private UINumLabel m_txtSeason = null;
    [SerializeField]
    private UILabel m_txtPeriod = null;
    [SerializeField]
    private UILabel m_txtEnemyName = null;
    [SerializeField]
    private UINumLabel m_nlHour = null;
    [SerializeField]
    private UINumLabel m_nlMinute = null;
    [SerializeField]
    private UINumLabel m_nlSecond = null;

    /// <summary>
    /// The history red dot starts hidden here, and only a battle-end notification turns it on.
    /// </summary>
    void Start()
    {
        GlobalFunc.SetFont(gameObject);
        m_objHistoryMsgPoint.SetActive(false);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_SignUpRes, OnMsgCatWalkSignUp);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestEnemyNameRes, OnMsgGetEnemyName);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_NotifyFightEndResult, OnCatWalkBattleEndResult);
    }

    /************************Control-Function***********************/
    void OnMsgCatWalkSignUp(GameMsgBase msg)
    {
        // Re-evaluates the main button against CatWalkData after a sign-up reply, so the button
        // reflects IsAlreadySignUp as it stands when the reply is handled.
        OnTimeStageChange();
    }

    public override void OnShowWnd(WndData wndData)
    {
        // Subscribes to each stage value from 0 up to COUNT-1 by casting the loop byte to the
        // enum. OnHideWnd removes exactly this set, so the two loops must be kept in step.
        for(byte i = 0; i < (byte)CatWalkTimeStage.COUNT; ++i)
        {
            CatWalkData.AttachTimeStageCallBack((CatWalkTimeStage)i, OnTimeStageChange);
        }
        // Closes any tab page that was still open when the window was last shown.
        ReleaseLastTabPage();
        if(m_objRewardMsgPoint != null)
        {
            // The reward red dot is lit whenever at least one reward is waiting, and opening the
            // reward tab clears it.
            if(CatWalkRewardData.RewardCount > 0)
            {
                m_objRewardMsgPoint.SetActive(true);
            }
            else
            {
                m_objRewardMsgPoint.SetActive(false);
            }
        }

        m_txtTitle.text = CatWalkData.StrTitle;
        List<byte> listTypes = CatWalkData.ListTypes;
        for(int i = 0; i < m_arrPicStyle.Length; ++i)
        {
            m_arrPicStyle[i].gameObject.SetActive(false);
        }
        // Every style sprite is hidden and the grid emptied first, so entries left over from a
        // longer type list do not stay visible.
        m_GridStyle.Clear();
        if(listTypes != null)
        {
            for(int i = 0; i < listTypes.Count; ++i)
            {
                // The sprite name is "titai_" followed by the type number, so type 3 uses
                // "titai_3". Items are added in list order, and the grid is repositioned once
                // after the loop.
                m_arrPicStyle[i].spriteName = "titai_" + listTypes[i].ToString();
                m_arrPicStyle[i].gameObject.SetActive(true);
                m_GridStyle.AddItemToGrid(m_arrPicStyle[i].gameObject);
            }
            m_GridStyle.RepositionNow();
        }
        else
        {
            Debug.LogError("CatWalkMainUI_Control OnShowWnd,CatWalkData.ListTypes can not be null");
        }

        m_txtSeason.SetNumValue(CatWalkData.SeasonID);
        m_txtPeriod.text = CatWalkData.Period.ToString();                
        // This relies on the enum order. Stages up to SigningUp have no opponent yet, and later
        // stages show either the matched name after the HasEnemy tip or the not-matched tip.
        if(CatWalkData.TimeStage <= CatWalkTimeStage.SigningUp)
        {
            m_txtEnemyName.text = SystemTips.GetTipsContent("CatWalkMain_NoEnemy");
        }
        else if(CatWalkData.HasEnemy)
        {
            m_txtEnemyName.text = SystemTips.GetTipsContent("CatWalkMain_HasEnemy") + CatWalkData.StrEnemyName;
        }
        else
        {
            m_txtEnemyName.text = SystemTips.GetTipsContent("CatWalkMain_NotMatchEnemy");
        }
        // Sets the button now, because no stage change may arrive while the window is open.
        OnTimeStageChange();
        base.OnShowWnd(wndData);
    }

    public override void OnHideWnd()
    {
        for(byte i = 0; i < (byte)CatWalkTimeStage.COUNT; ++i)
        {
            CatWalkData.RemoveTimeStageCallBack((CatWalkTimeStage)i, OnTimeStageChange);
        }
        StaticData.CatWalkMgr.ReleaseRuleData();
        base.OnHideWnd();
    }

    /// <summary>
    /// Sets the main button's label and enabled flag from the current stage and asks the server for
    /// stage-specific data. During SigningUp, only members whose position is Tuanhuizhang or
    /// Fuhuizhang get a live button, and only until their group has signed up. Everyone else gets a
    /// disabled button whose label is left unchanged.
    /// </summary>
    private void OnTimeStageChange()
    {
        if(CatWalkData.TimeStage == CatWalkTimeStage.SigningUp)
        {
            if(MyDanceGroupData.m_MyPosition == (byte)TuanHuiPositionType.Tuanhuizhang ||
               MyDanceGroupData.m_MyPosition == (byte)TuanHuiPositionType.Fuhuizhang)
            {
                m_btnMain.isEnabled = !CatWalkData.IsAlreadySignUp;
                if(CatWalkData.IsAlreadySignUp)
                {
                    m_txtBtn.text = SystemTips.GetTipsContent("CatWalkMainBtn_AlreadySigningUp");
                }
                else
                {
                    m_txtBtn.text = SystemTips.GetTipsContent("CatWalkMainBtn_SigningUp");
                }
            }
            else
            {
                m_btnMain.isEnabled = false;
            }
        }
        else if(CatWalkData.TimeStage >= CatWalkTimeStage.Preparing &&
                CatWalkData.TimeStage < CatWalkTimeStage.Challenging)
        {
            // Stages from Preparing up to, but not including, Challenging enable the button only
            // for a group that has signed up. Preparing reuses the SigningUp label key, so its
            // text comes from "CatWalkMainBtn_SigningUp". Every other stage in this range looks up
            // "CatWalkMainBtn_" followed by its enum name.
            CatWalkTimeStage curStage = CatWalkData.TimeStage;
            if(CatWalkData.TimeStage == CatWalkTimeStage.Preparing)
            {
                curStage = CatWalkTimeStage.SigningUp;
            }
            m_txtBtn.text = SystemTips.GetTipsContent("CatWalkMainBtn_" + curStage.ToString());
            m_btnMain.isEnabled = CatWalkData.IsAlreadySignUp;
        }
        else
        {
            // The remaining stages, those before SigningUp and those from Challenging on, show
            // their own stage label with the button disabled.
            m_txtBtn.text = SystemTips.GetTipsContent("CatWalkMainBtn_" + CatWalkData.TimeStage.ToString());
            m_btnMain.isEnabled = false;
        }

        // This switch runs on every call, including the calls from OnShowWnd and from sign-up
        // replies. As a result, each showing of the window during Matching sends a fresh
        // enemy-name request.
        switch(CatWalkData.TimeStage)
        {
            case CatWalkTimeStage.Matching:
            {
                GameMsg_C2S_TShow_RequestEnemyName enemyNameMsg = new GameMsg_C2S_TShow_RequestEnemyName();
                NetworkMgr.SendMsg(enemyNameMsg);
                // The pending request is registered with MsgWaitMgr under the outgoing message
                // type. The reply arrives in OnMsgGetEnemyName.
                MsgWaitMgr.StartWaiting(GameMsgType.MSG_C2S_TShow_RequestEnemyName);
            }
            break;
            case CatWalkTimeStage.Entering:
            {
                GameMsg_C2S_TShow_RequestClothCount clothCountMsg = new GameMsg_C2S_TShow_RequestClothCount();
                NetworkMgr.SendMsg(clothCountMsg);
                MsgWaitMgr.StartWaiting(GameMsgType.MSG_C2S_TShow_RequestClothCount);
            }
            break;
            default:break;
        }
    }

    void OnMsgGetEnemyName(GameMsgBase msg)
    {
        // Replaces the whole label with the bare name, without the HasEnemy tip prefix that
        // OnShowWnd adds.
        m_txtEnemyName.text = CatWalkData.StrEnemyName;
    }

    /// <summary>
    /// Runs when the player confirms the yes/no box. The server's answer comes back through
    /// OnMsgCatWalkSignUp.
    /// </summary>
    void TipBoxCallBack_SureSignUp()
    {
        GameMsg_C2S_TShow_SignUp msgSingUp = new GameMsg_C2S_TShow_SignUp();
        NetworkMgr.SendMsg(msgSingUp);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_C2S_TShow_SignUp);
    }

    void OnClickMainBtn()
    {
        // The button's action depends on the stage. SigningUp shows a resource check before
        // sign-up, Preparing opens the team window, and Entering opens the amusement hall in
        // CatWalk mode.
        switch(CatWalkData.TimeStage)
        {
            case CatWalkTimeStage.SigningUp:
            {
                string colorHeader = null;
                string content = null;
                bool isEnoughRes = false;
                // Each of the group's resources A, B and C must strictly exceed its sign-up cost,
                // so holding exactly 100 against a cost of 100 counts as not enough. A single
                // colour is used for all three lines: green when every check passes, red
                // otherwise.
                if(MyDanceGroupData.m_MyGroupInfo.m_nResA > CatWalkData.SignUpResA &&
                   MyDanceGroupData.m_MyGroupInfo.m_nResB > CatWalkData.SignUpResB &&
                   MyDanceGroupData.m_MyGroupInfo.m_nResC > CatWalkData.SignUpResC)
                {
                    isEnoughRes = true;
                    colorHeader = "[00FF00]";
                }
                else
                {
                    colorHeader = "[FF0000]";
                }
                // content starts out null, and C# concatenation treats null as empty, so the text
                // begins with a newline. Each line reads like "\nName: [00FF00]120[-]/100,", where
                // the NGUI [-] tag closes the colour so that only the owned amount is tinted.
                content += '\n' + SystemTips.GetTipsContent("CatWalkMain_SignUpResA") + ": ";
                content += colorHeader + MyDanceGroupData.m_MyGroupInfo.m_nResA + "[-]/" + CatWalkData.SignUpResA;
                content += ',';
                content += '\n' + SystemTips.GetTipsContent("CatWalkMain_SignUpResB") + ": ";
                content += colorHeader + MyDanceGroupData.m_MyGroupInfo.m_nResB + "[-]/" + CatWalkData.SignUpResB;
                content += ',';
                content += '\n' + SystemTips.GetTipsContent("CatWalkMain_SignUpResC") + ": ";
                content += colorHeader + MyDanceGroupData.m_MyGroupInfo.m_nResC + "[-]/" + CatWalkData.SignUpResC;
                content += '\n';

                if(isEnoughRes)
                {
                    // Only the enough-resources box carries a confirm callback. The other box
                    // merely informs the player.
                    TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("CatWalkMain_SignUpEnoughRes", 
                        string.Empty, content), TipBoxCallBack_SureSignUp);
                }
                else
                {
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("CatWalkMain_SignUpNoEnoughRes", 
                        string.Empty, content));
                }
            }
            break;
            case CatWalkTimeStage.Preparing:
            {
                UIMgr.ShowUISync(UIFlag.ui_catwalkteam, null, UIID);
            }
            break;
            case CatWalkTimeStage.Entering:
            {
                UIMgr.ShowUISync(UIFlag.ui_amusementhall, AmusementHallType.CatWalk);
            }
            break;
            default:break;
        }
    }

    /// <summary>
    /// Closing a dialog only closes the open tab, not the window.
    /// </summary>
    void OnClickCloseDialog()
    {
        ReleaseLastTabPage();
    }

    /// <summary>
    /// Each tab button works as a toggle. Clicking an inactive tab closes any open tab, then shows
    /// and initialises the clicked one, while clicking the tab that is already open simply closes
    /// it. A tab whose reference is unset ignores the click.
    /// </summary>
    void OnClickRuleBtn()
    {
        if(m_tabRule != null)
        {
            if(!m_tabRule.gameObject.activeSelf)
            {
                ReleaseLastTabPage();
                m_tabRule.gameObject.SetActive(true);
                m_tabRule.InitRule();
            }
            else
            {
                ReleaseLastTabPage();
            }
        }
    }

    void OnClickScheduleBtn()
    {
        if(m_tabSchedule != null)
        {
            if(!m_tabSchedule.gameObject.activeSelf)
            {
                // Opening the schedule tab clears the history red dot that
                // OnCatWalkBattleEndResult lit.
                if(m_objHistoryMsgPoint != null)
                {
                    m_objHistoryMsgPoint.SetActive(false);
                }
                ReleaseLastTabPage();
                m_tabSchedule.gameObject.SetActive(true);
                m_tabSchedule.InitSchedule();
            }
            else
            {
                ReleaseLastTabPage();
            }
        }
    }

    void OnClickRankBtn()
    {
        if(m_tabRank != null)
        {
            if(!m_tabRank.gameObject.activeSelf)
            {
                ReleaseLastTabPage();
                m_tabRank.gameObject.SetActive(true);
                m_tabRank.InitRank();
            }
            else
            {
                ReleaseLastTabPage();
            }
        }
    }

    void OnClickRewardBtn()
    {
        if(m_tabReward != null)
        {
            if(!m_tabReward.gameObject.activeSelf)
            {
                // Opening the reward tab clears the reward red dot set in OnShowWnd.
                if(m_objRewardMsgPoint != null)
                {
                    m_objRewardMsgPoint.SetActive(false);
                }
                ReleaseLastTabPage();
                m_tabReward.gameObject.SetActive(true);
                m_tabReward.InitReward();
            }
            else
            {
                ReleaseLastTabPage();
            }
        }
    }

    /// <summary>
    /// Only active pages are released, and each is released before it is deactivated. An inactive
    /// page is skipped, so it is not released a second time.
    /// </summary>
    void ReleaseLastTabPage()
    {
        if(m_tabRule != null && m_tabRule.gameObject.activeSelf)
        {
            m_tabRule.Release();
            m_tabRule.gameObject.SetActive(false);
        }
        if(m_tabSchedule != null && m_tabSchedule.gameObject.activeSelf)
        {
            m_tabSchedule.Release();
            m_tabSchedule.gameObject.SetActive(false);
        }
        if(m_tabRank != null && m_tabRank.gameObject.activeSelf)
        {
            m_tabRank.Release();
            m_tabRank.gameObject.SetActive(false);
        }
        if(m_tabReward != null && m_tabReward.gameObject.activeSelf)
        {
            m_tabReward.Release();
            m_tabReward.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Days are folded into the hour field, so counts beyond 24 hours are not wrapped. For example,
    /// 90061 seconds is 1 day, 1 hour, 1 minute and 1 second, which shows as 25:01:01.
    /// </summary>
    void RefreshTime(int nCountDown)
    {
        TimeSpan timeSpan = new TimeSpan(0, 0, (int)nCountDown);
        m_nlHour.SetNumValue(timeSpan.Days * 24 + timeSpan.Hours);
        m_nlMinute.SetNumValue(timeSpan.Minutes);
        m_nlSecond.SetNumValue(timeSpan.Seconds);
    }

    /// <summary>
    /// The open tab and the shared catwalk, rank and reward data are released before leaving. The
    /// return-to-world coroutine runs on MainCoroutine's object rather than on this window.
    /// </summary>
    void OnClickClose()
    {
        ReleaseLastTabPage();
        CatWalkData.ReleaseCatWalkData();
        CatWalkRankData.ReleaseRankData();
        CatWalkRewardData.ReleaseRewardInfo();
        BackToWorldData data = new BackToWorldData();
        MainCoroutine.mainCoroutine.StartCoroutine(
            MainLogic.BackToWorld(UIFlag.ui_world, data));
    }

    /// <summary>
    /// A battle-end notification lights the history red dot, which stays lit until the schedule tab
    /// is opened.
    /// </summary>
    void OnCatWalkBattleEndResult(GameMsgBase msg)
    {
        if(m_objHistoryMsgPoint != null)
        {
            m_objHistoryMsgPoint.SetActive(true);
        }
    }

    /// <summary>
    /// Redraws the countdown every frame from CatWalkData.nCountDown. This class only reads the
    /// value and never changes it.
    /// </summary>
    void Update()
    {
        RefreshTime((int)CatWalkData.nCountDown);
    }
}
