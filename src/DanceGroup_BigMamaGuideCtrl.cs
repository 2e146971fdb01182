/*
 * Runs the first-visit tutorial for the room as a chain of steps, each one ending by handing
 * control to the next. InitGuide tells the server the guide is done, then plays the guide NPC
 * story, which leads into the fight button, the three score balls, the target and score hints, the
 * reward button, a short story, the help panel and a closing story. Some steps are driven by
 * PlayMaker events, some by story callbacks, and two by Messenger broadcasts that arrive while
 * m_bInGuide is set. The end of the chain, or a confirmed skip, hands back to the room window,
 * which calls ClearGuide and shows the normal room.
 */
using UnityEngine;
using System.Collections;

using PrideLor.Client.Data.DanceGroup;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Tips;

public class DanceGroup_BigMamaGuideCtrl : MonoBehaviour {
	[SerializeField]
	private DanceGroup_BigMamaRoomWnd m_RoomCtrl;

	[SerializeField]
	private DanceGroup_BigMamaStoryCtrl m_StoryCtrl;

	[SerializeField]
	private DanceGroup_BigMamaGuideBall[] m_ArrayGuideBall;

	[SerializeField]
	private Glob_RuleCtrl m_RuleCtrl;

	[SerializeField]
	private GameObject m_GoGuideNeedHide;

	[SerializeField]
	private GameObject m_GoGuideRoom;

	[SerializeField]
	private GameObject m_GoGuideStage;

	[SerializeField]
	private GameObject m_GoGuideFight;

	[SerializeField]
	private GameObject m_GoGuideReward;

	[SerializeField]
	private GameObject m_GoGuideHelp;

	[SerializeField]
	private GameObject m_GoGuideTarget;

	[SerializeField]
	private GameObject m_GoGuideScore;

	[SerializeField]
	private UIImageButton m_BtnGuideFight;

	[SerializeField]
	private UIImageButton m_BtnGuideReward;

	[SerializeField]
	private UIButtonMessage m_BtnMessage;

	[SerializeField]
	private UILabel m_LabelName;

	[SerializeField]
	private UILabel m_LabelScore;

	[SerializeField]
	private DanceGroup_BigMamaTargetScore m_BigMamaScore;

	[SerializeField]
	private PlayMakerFSM m_FsmGuide;

	/// <summary>
	/// NPC id of the guide character, used both to look up the opening story and as the speaker of
	/// the stories built later in code.
	/// </summary>
	private byte m_nGuideNpcID = 3;

	/// <summary>
	/// Count of balls clicked so far, which is also the index of the next ball to show.
	/// </summary>
	private int m_nBallIndex = 0;

	/// <summary>
	/// Added to m_nCurScore on each ball click, so three clicks give 500, 1000 and then 1500.
	/// </summary>
	private int m_nPerScore = 500;

	private int m_nCurScore = 0;

	public void InitGuide() {
		// The flag is set before the listeners, so the rule panel's close broadcast reaches
		// FinishHelpGuide only while the guide is running; ClearGuide removes both listeners
		// again.
		DanceGroupBigMamaData.m_bInGuide = true;
		Messenger.AddListener("BIGMAMA_GUIDE_SHOWREWARD", FinishRewardGuide);
		Messenger.AddListener("BIGMAMA_GUIDE_SHOWHELP", FinishHelpGuide);

		// The completion message is sent and m_bNeedGuide cleared at the start of the guide, not
		// at its end, so leaving midway still counts the guide as seen.
		GameMsg_C2S_CompleteBigMamaGuide msg = new GameMsg_C2S_CompleteBigMamaGuide();
		NetworkMgr.SendMsg(msg);

		DanceGroupBigMamaData.m_bNeedGuide = false;

		if (CSceneBehaviour.Current != null) {
			BigMamaScene scene = CSceneBehaviour.Current.GetComponent<BigMamaScene>();
			if (scene != null) {
				scene.SetGuideCamera();
			}
		}

		PlayerBase player = CommonLogicData.MainPlayer;
		if(player != null && player.RoleAttr != null) {
			m_LabelName.text = player.RoleAttr.RoleName;
		}
		m_LabelScore.text = m_nCurScore.ToString();
		// The target bar is given a fixed goal of 2000, while the three balls only reach 1500.
		m_BigMamaScore.SetGuide(2000u);

		m_GoGuideNeedHide.SetActive(false);
		m_GoGuideRoom.SetActive(false);
		m_GoGuideStage.SetActive(false);

		BigMamaStoryData storyData = DanceGroupMgr.GetStoryByNpcID(m_nGuideNpcID);
		if(storyData != null) {
			m_StoryCtrl.gameObject.SetActive(true);
			// StartFightGuide is handed to the story as its callback, so the fight button hint
			// follows the opening story.
			m_StoryCtrl.InitStory(storyData, StartFightGuide);
		}
	}

	public void ClearGuide() {
		// The loading coroutines are started by name, and this also stops any of them that are
		// still running.
		StopAllCoroutines();

		DanceGroupBigMamaData.m_bInGuide = false;

		Messenger.RemoveListener("BIGMAMA_GUIDE_SHOWREWARD", FinishRewardGuide);
		Messenger.RemoveListener("BIGMAMA_GUIDE_SHOWHELP", FinishHelpGuide);

		m_StoryCtrl.ClearStory();
		m_StoryCtrl.gameObject.SetActive(false);

		m_GoGuideRoom.SetActive(false);
		m_GoGuideStage.SetActive(false);
	}

	public void OnClickGuideBall() {
		m_nBallIndex++;
		m_nCurScore += m_nPerScore;
		m_LabelScore.text = m_nCurScore.ToString();
		m_BigMamaScore.RefreshScore((uint)m_nCurScore);
		// After the third click the target hint is shown instead of another ball; later,
		// ShowNextGuideBall resumes with index 3.
		if(m_nBallIndex == 3) {
			StartTargetGuide();
		} else {
			SetGuideBall(m_nBallIndex);
		}
	}

	private void FinishGuide() {
		// Coroutines are started by their method name as a string, so renaming FinishGuideLoading,
		// StartRewardLoading or StartGuideLoading breaks these calls silently.
		StartCoroutine("FinishGuideLoading");
	}

	private void StartRewardGuide() {
		StartCoroutine("StartRewardLoading");
	}

	private IEnumerator StartGuideLoading() {
		// The switching iterator is stepped by hand, one MoveNext per frame, so its steps run
		// inside this coroutine; it is then held for one more second before being hidden.
		IEnumerator itor = SwitchingControl.ShowSwitching(true, 100);
		while(itor.MoveNext()) {
			yield return null;
		}

		yield return new WaitForSeconds(1.0f);
		SwitchingControl.HideSwitching();
		m_GoGuideFight.SetActive(false);
		m_BtnGuideFight.isEnabled = false;
		m_StoryCtrl.gameObject.SetActive(false);
		m_GoGuideNeedHide.SetActive(false);
		m_GoGuideRoom.SetActive(false);
		m_GoGuideStage.SetActive(true);
		// Shows the ball at the current index, which is 0 on the first run.
		SetGuideBall(m_nBallIndex);
	}

	private IEnumerator StartRewardLoading() {
		IEnumerator itor = SwitchingControl.ShowSwitching(true, 100);
		while(itor.MoveNext()) {
			yield return null;
		}
		yield return new WaitForSeconds(1.0f);
		SwitchingControl.HideSwitching();
		StartShowRewardGuide();	
	}

	private IEnumerator FinishGuideLoading() {
		IEnumerator itor = SwitchingControl.ShowSwitching(true, 100);
		while(itor.MoveNext()) {
			yield return null;
		}
		yield return new WaitForSeconds(1.0f);
		if(CSceneBehaviour.Current != null) {
			BigMamaScene tempScene = CSceneBehaviour.Current.GetComponent<BigMamaScene>();
			if(tempScene != null) {
				tempScene.FreeCamera();
			}
		}
		SwitchingControl.HideSwitching();
		m_RoomCtrl.FinishGuide();
	}

	private void SetGuideBall(int index) {
		// An index past the end of the ball array ends the ball phase and moves to the score hint.
		// A null entry shows nothing, and the chain stops until something else moves it on.
		if(index < m_ArrayGuideBall.Length) {
			DanceGroup_BigMamaGuideBall ball = m_ArrayGuideBall[index];
			if(ball != null) {
				ball.gameObject.SetActive(true);
				ball.InitGuideBall();
			}
		} else {
			StartScoreGuide();
		}
	}

	private void ShowNextGuideBall() {
		m_GoGuideTarget.SetActive(false);
		// Clearing the NGUI button message's functionName leaves that button with no method to
		// call, so a later click can't repeat this step.
		m_BtnMessage.functionName = string.Empty;
		SetGuideBall(m_nBallIndex);
	}

	private void StartFightGuide() {
		m_StoryCtrl.gameObject.SetActive(false);
		m_GoGuideStage.SetActive(false);
		m_GoGuideNeedHide.SetActive(true);
		m_GoGuideRoom.SetActive(true);
		m_FsmGuide.SendEvent("ShowFightBtn");
	}

	private void StartTargetGuide() {
		// The target and score hints are played by the PlayMaker FSM; this class only sends the
		// event name.
		m_FsmGuide.SendEvent("ShowTarget");
	}

	private void StartScoreGuide() {
		m_FsmGuide.SendEvent("ShowScore");
	}

	private void StartShowRewardGuide() {
		m_GoGuideScore.SetActive(false);
		m_BtnMessage.functionName = string.Empty;

		m_StoryCtrl.gameObject.SetActive(false);
		m_GoGuideStage.SetActive(false);
		m_GoGuideNeedHide.SetActive(true);
		m_GoGuideRoom.SetActive(true);
		m_FsmGuide.SendEvent("ShowRewardBtn");
	}

	private void FinishRewardGuide() {
		m_BtnGuideReward.isEnabled = false;

		// Builds a one-line story in code from a tips text instead of looking one up by NPC id;
		// StartHelpGuide follows it.
		BigMamaStoryData storyData = new BigMamaStoryData();
		storyData.m_ListNpcID.Add(m_nGuideNpcID);
		string content = SystemTips.GetTipsContent("BigMama_FinishRewardGuide");
		BigMamaStoryContent storyContent = new BigMamaStoryContent(m_nGuideNpcID, content);
		storyData.m_ListContent.Add(storyContent);

		m_StoryCtrl.gameObject.SetActive(true);
		m_StoryCtrl.SetNewStory(storyData, StartHelpGuide);
	}

	private void StartHelpGuide() {
		m_StoryCtrl.gameObject.SetActive(false);
		m_GoGuideStage.SetActive(false);
		m_GoGuideNeedHide.SetActive(true);
		m_GoGuideRoom.SetActive(true);
		m_FsmGuide.SendEvent("ShowHelpBtn");
	}

	private void FinishHelpGuide() {
		BigMamaStoryData storyData = new BigMamaStoryData();
		storyData.m_ListNpcID.Add(m_nGuideNpcID);
		// Speaker id 0 is added as a second speaker, and the second line of text is given to it.
		storyData.m_ListNpcID.Add(0);

		string content = SystemTips.GetTipsContent("BigMama_FinishHelpGuide_1");
		BigMamaStoryContent storyContent = new BigMamaStoryContent(m_nGuideNpcID, content);
		storyData.m_ListContent.Add(storyContent);

		string content2 = SystemTips.GetTipsContent("BigMama_FinishHelpGuide_2");
		BigMamaStoryContent storyContent2 = new BigMamaStoryContent(0, content2);
		storyData.m_ListContent.Add(storyContent2);

		m_StoryCtrl.gameObject.SetActive(true);
		// FinishGuide follows this last story, which ends the guide through the loading screen.
		m_StoryCtrl.SetNewStory(storyData, FinishGuide);
	}

	private void OnClickGuideFightBtn() {
		StartCoroutine("StartGuideLoading");
	}

	private void OnClickGuideRewardBtn() {
		m_GoGuideReward.SetActive(false);
		GameMsg_C2S_RequestBigMamaGuideReward msg = new GameMsg_C2S_RequestBigMamaGuideReward();
		// Reward type 0 is sent for the normal guide reward, which differs from the skip type used
		// in DoSkipGuide. A wait is then started on the reward reply.
		msg.m_nRewardType = 0;
		NetworkMgr.SendMsg(msg);
		MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_RequestGetBigMamaRewardRes);
	}

	private void OnClickGuideHelpBtn() {
		m_GoGuideHelp.SetActive(false);
		// Opening the rule panel is the help step. Closing it raises BIGMAMA_GUIDE_SHOWHELP while
		// the guide flag is set, which leads to FinishHelpGuide.
		m_RuleCtrl.gameObject.SetActive(true);
	}

	private void OnClickSkipGuide() {
		string content = SystemTips.GetTipsContent("BigMama_SkipGuide");
		TipsBoxMgr.ShowYesNoTipsBox(content, DoSkipGuide, null);
	}

	private void DoSkipGuide() {
		// The skip reward is requested only if the guide reward has not already been collected.
		// The guide then ends by the same path as a full run.
		if(!DanceGroupBigMamaData.m_bGetGuideReward) {
			GameMsg_C2S_RequestBigMamaGuideReward msg = new GameMsg_C2S_RequestBigMamaGuideReward();
			msg.m_nRewardType = (byte)BigMamaGuideRewardType.BigMamaGuide_Skip;
			NetworkMgr.SendMsg(msg);
		}
		DanceGroupBigMamaData.m_bSkipGuide = true;
		FinishGuide();
	}
}
