/*
 * Drives the catwalk PK battle screen. While shown, it listens for messenger events and reacts to
 * each one: it fades the camera cover, plays a two-second round-switch cut scene, refreshes the
 * left and right player and team scores from CatWalkBattleData, plays the name cards, and reveals
 * the result panel and facial button. OnShowWnd registers every handler and OnHideWnd removes the
 * same set, so the two lists must stay paired. The current left and right role IDs are set only by
 * the player-change event and are then read by the score-refresh and pose-time handlers, so before
 * the first player change both are 0 and the pose handler plays no card.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client;
using PrideLor.Client.Data.UI;
using PrideLor.Client.Common;
using PrideLor.Client.Datas;
using PrideLor.Client.Network;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.CatWalk;

public class CatWalkPKUI_Control : UIWnd
{
	[SerializeField]
	private CatWalkPKUI_CutScene m_CatWalkPKUI_CutScene;
	[SerializeField]
	private Transform m_CatWalkPKUI_ParentTran;
	[SerializeField]
	private CatWalkPKUI_Result m_CatWalkPKUI_Result;
	[SerializeField]
	private GameObject m_ObjScoreNode;
	[SerializeField]
    private GameObject m_ObjFacialBtn;
    [SerializeField]
    private GameObject m_ObjFacialExpressions;

    [SerializeField]
    private TweenAlpha m_TweenCameraBlack;

	[SerializeField]
	private UILabel m_txtLeftPlayerName;
	[SerializeField]
	private UILabel m_txtLeftPlayerScore;
	[SerializeField]
	private UINumLabel m_txtLeftTeamScore;
	[SerializeField]
	private UILabel m_txtRightPlayerName;
	[SerializeField]
	private UILabel m_txtRightPlayerScore;
	[SerializeField]
	private UINumLabel m_txtRightTeamScore;

	[SerializeField]
	private UINumSprite m_txtLeftDancePercent;
	[SerializeField]
	private UINumSprite m_txtRightDancePercent;

	[SerializeField]
	private CatWalkPKUI_RuntimeNameCard m_LeftNameCard;
	[SerializeField]
	private CatWalkPKUI_RuntimeNameCard m_RightNameCard;

	/// <summary>
	/// Local position of the PK parent, captured on each show. The round-switch coroutine moves the
	/// node to the origin and then restores this stored value.
	/// </summary>
	private Vector3 m_OriPKObjPos=Vector3.zero;
	/// <summary>
	/// Role IDs of the players currently shown on each side. A value of 0 means that side's team
	/// list has no entry at the current player index.
	/// </summary>
	private uint m_nLeftRoleID;
	private uint m_nRightRoleID;
	/// <summary>
	/// Read once per show and used as the keys for reading and writing team scores in
	/// CatWalkBattleData.
	/// </summary>
	private uint m_nLeftGroupID;
	private uint m_nRightGroupID;

	public override void OnShowWnd (WndData wndData)
	{
		// Must be captured before any round switch moves the node, since ShowCutSceneSwitching
		// puts the node back at exactly this value.
		m_OriPKObjPos=m_CatWalkPKUI_ParentTran.localPosition;

        if (m_ObjFacialExpressions != null)
        {
            m_ObjFacialExpressions.SetActive(false);
        }

        if (m_ObjFacialBtn != null)
        {
            m_ObjFacialBtn.SetActive(false);
        }

		if(m_CatWalkPKUI_Result!=null)
		{
			m_CatWalkPKUI_Result.gameObject.SetActive(false);
		}

		// Each listener added here has a matching RemoveListener in OnHideWnd. Adding one without
		// the other would leave a handler bound after the window is hidden.
		Messenger.AddListener("CATWALK_TURN_CAMERA_BLACK",OnMessangerTurnCameraToBlack);
		Messenger.AddListener("CATWALK_TURN_CAMERA_LIGHT",OnMessangerTurnCameraToLight);
		Messenger.AddListener("CATWALK_ROUNDSWITCH_BEGIN",OnMessangerShowCutSceneSwitching);
		Messenger.AddListener("CATWALK_PK_RESULT",OnMessangerShowFacialBtn);
		Messenger.AddListener("CATWALK_PK_BEGINPOSE_TIME",OnMessangerBeginPoseTime);
		Messenger.AddListener("CATWALK_PK_REFRESH_SCORE",OnMessengerRefreshScore);
		Messenger<int>.AddListener("CATWALK_PK_PLAYER_CHANGE",OnMessengerPlayerChange);
		// Clears both sides so values from a previous battle are not shown before the first
		// player-change event fills them.
		m_txtLeftPlayerName.text=string.Empty;
		m_txtLeftPlayerScore.text=0.ToString();
		m_txtLeftTeamScore.SetNumValue(0);
		m_txtRightPlayerName.text=string.Empty;
		m_txtRightPlayerScore.text=0.ToString();
		m_txtRightTeamScore.SetNumValue(0);
		m_txtLeftDancePercent.SetNumValue(0);
		m_txtRightDancePercent.SetNumValue(0);

		// The flag true selects the left side and false the right, both for group IDs and for the
		// team role-ID lists passed to the cut scene.
		m_nLeftGroupID=CatWalkBattleData.GetCatWalkGroupID(true);
		m_nRightGroupID=CatWalkBattleData.GetCatWalkGroupID(false);
		m_CatWalkPKUI_CutScene.InitCutScene(CatWalkBattleData.GetCatWalkTeamIDs(true),CatWalkBattleData.GetCatWalkTeamIDs(false));
		base.OnShowWnd (wndData);
	}

	public override void OnHideWnd ()
	{
		Messenger.RemoveListener("CATWALK_TURN_CAMERA_BLACK",OnMessangerTurnCameraToBlack);
		Messenger.RemoveListener("CATWALK_TURN_CAMERA_LIGHT",OnMessangerTurnCameraToLight);
		Messenger.RemoveListener("CATWALK_ROUNDSWITCH_BEGIN",OnMessangerShowCutSceneSwitching);
		Messenger.RemoveListener("CATWALK_PK_RESULT",OnMessangerShowFacialBtn);
		Messenger.RemoveListener("CATWALK_PK_BEGINPOSE_TIME",OnMessangerBeginPoseTime);
		Messenger.RemoveListener("CATWALK_PK_REFRESH_SCORE",OnMessengerRefreshScore);
		Messenger<int>.RemoveListener("CATWALK_PK_PLAYER_CHANGE",OnMessengerPlayerChange);
		base.OnHideWnd();
	}

	private void OnMessangerShowCutSceneSwitching()
	{
		// Started as a coroutine because the switch holds the cut-scene layout for two seconds
		// before restoring it.
		StartCoroutine(ShowCutSceneSwitching());
	}

	private void OnMessangerBeginPoseTime()
	{
		// A zero role ID means that team has no player at the current index, so that side's card
		// is not played.
		if(m_nLeftRoleID!=0)
		{
			m_LeftNameCard.Play();
		}

		if(m_nRightRoleID!=0)
		{
			m_RightNameCard.Play();
		}
	}
	
	IEnumerator ShowCutSceneSwitching()
	{
		// Moves the PK node to the origin and hides the scores while the cut scene plays. After 2
		// seconds both are restored and CATWALK_ROUNDSWITCH_END is broadcast for other listeners
		// to continue.
		m_CatWalkPKUI_ParentTran.localPosition=Vector3.zero;
		if(m_CatWalkPKUI_CutScene!=null)
		{
			m_CatWalkPKUI_CutScene.PlayAni();
		}
		m_ObjScoreNode.SetActive(false);
		yield return new WaitForSeconds(2.0f);
		m_CatWalkPKUI_ParentTran.localPosition=m_OriPKObjPos;
		m_ObjScoreNode.SetActive(true);
		Messenger.Broadcast("CATWALK_ROUNDSWITCH_END");
	}

	private void OnMessangerShowFacialBtn()
    {
        if (m_ObjFacialBtn != null)
        {
            m_ObjFacialBtn.SetActive(true);
        }

		if(m_CatWalkPKUI_Result!=null)
		{
			m_CatWalkPKUI_Result.gameObject.SetActive(true);
			// Win or lose is taken from CatWalkBattleData.IsWin as it stands when the result event
			// arrives.
			m_CatWalkPKUI_Result.ShowPKResult(CatWalkBattleData.IsWin);
		}
    }

    private void OnClickOpenFacialList()
    {
        m_ObjFacialExpressions.SetActive(!m_ObjFacialExpressions.activeSelf);
    }

    private void OnMessangerTurnCameraToBlack()
    {
        // Play(true) runs the alpha tween forward and Play(false) runs it in reverse, so the black
        // and light events fade the same cover in and out.
        m_TweenCameraBlack.Play(true);
    }

    private void OnMessangerTurnCameraToLight()
    {
        m_TweenCameraBlack.Play(false);
    }

	/// <summary>
	/// Clears both sides, then takes the role at nPlayerIndex from each team list; a team with
	/// fewer entries than the index gets role 0. For each player found, the name card is prepared
	/// and the player's total score is added to the stored group score, which is written back, so
	/// the team total accumulates over player changes.
	/// </summary>
	private void OnMessengerPlayerChange(int nPlayerIndex)
	{
		m_txtLeftDancePercent.SetNumValue(0);
		m_txtRightDancePercent.SetNumValue(0);		
		m_txtLeftPlayerScore.text=0.ToString();
		m_txtRightPlayerScore.text=0.ToString();
		m_txtLeftPlayerName.text=string.Empty;
		m_txtRightPlayerName.text=string.Empty;
		List<uint> leftTeamIDs=CatWalkBattleData.GetCatWalkTeamIDs(true);
		List<uint> rightTeamIDs=CatWalkBattleData.GetCatWalkTeamIDs(false);
		if(nPlayerIndex<leftTeamIDs.Count)
		{
			m_nLeftRoleID=leftTeamIDs[nPlayerIndex];
		}
		else
		{
			m_nLeftRoleID=0;
		}
		if(nPlayerIndex<rightTeamIDs.Count)
		{
			m_nRightRoleID=rightTeamIDs[nPlayerIndex];
		}
		else
		{
			m_nRightRoleID=0;
		}

		CatWalkBattlePlayerInfo palyer= CatWalkBattleData.GetCatWalkPlayerInfo(m_nLeftRoleID);
		if(palyer!=null)
		{
			m_txtLeftPlayerName.text=palyer.m_strName;
			m_LeftNameCard.PerpareNameCard(m_nLeftRoleID,palyer.m_isBoy,palyer.m_strName);
            m_txtLeftPlayerScore.text = ((int)palyer.m_nTotalScore).ToString();
            // The stored group score is truncated before the addition. Example: a stored 120 and a
            // player total of 35.7 store 155.7, display 155 for the team and 35 for the player; on
            // the next change the 155.7 is read back as 155.
            float nTeamScore = (int)CatWalkBattleData.GetCatWalkGroupScore(m_nLeftGroupID);
            nTeamScore += palyer.m_nTotalScore;
			CatWalkBattleData.SetCatWalkGroupScore(m_nLeftGroupID,nTeamScore);
			m_txtLeftTeamScore.SetNumValue((int)nTeamScore);
		}
		
		palyer= CatWalkBattleData.GetCatWalkPlayerInfo(m_nRightRoleID);
		if(palyer!=null)
		{
			m_txtRightPlayerName.text=palyer.m_strName;
			m_RightNameCard.PerpareNameCard(m_nRightRoleID,palyer.m_isBoy,palyer.m_strName);
            m_txtRightPlayerScore.text = ((int)palyer.m_nTotalScore).ToString();
            float nTeamScore = (int)CatWalkBattleData.GetCatWalkGroupScore(m_nRightGroupID);
            nTeamScore += palyer.m_nTotalScore;
            CatWalkBattleData.SetCatWalkGroupScore(m_nRightGroupID,nTeamScore);
			m_txtRightTeamScore.SetNumValue((int)nTeamScore);
		}
		
	}

	/// <summary>
	/// Only reads the data: it shows the current players' totals, their m_nTotalAdditional as the
	/// dance percent, and the group scores truncated to int.
	/// </summary>
	private void OnMessengerRefreshScore()
	{
		CatWalkBattlePlayerInfo palyer= CatWalkBattleData.GetCatWalkPlayerInfo(m_nLeftRoleID);
		if(palyer!=null)
		{
			m_txtLeftPlayerScore.text=((int)palyer.m_nTotalScore).ToString();
			m_txtLeftDancePercent.SetNumValue(palyer.m_nTotalAdditional);
			int score=(int)CatWalkBattleData.GetCatWalkGroupScore(m_nLeftGroupID);
			m_txtLeftTeamScore.SetNumValue(score);
		}
		
		palyer= CatWalkBattleData.GetCatWalkPlayerInfo(m_nRightRoleID);
		if(palyer!=null)
		{
			m_txtRightPlayerScore.text=((int)palyer.m_nTotalScore).ToString();
			m_txtRightDancePercent.SetNumValue(palyer.m_nTotalAdditional);
			int score=(int)CatWalkBattleData.GetCatWalkGroupScore(m_nRightGroupID);
			m_txtRightTeamScore.SetNumValue(score);
		}
		
	}

}
