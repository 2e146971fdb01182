/*
 * Shows the rule text in a draggable panel and resets its scroll when set and when closed. While
 * the guide runs, closing it broadcasts the event that moves the guide to its next story.
 */
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic.DanceGroup;

public class DanceGroup_BigMamaRuleCtrl : MonoBehaviour {
	[SerializeField]
	private UIDraggablePanel m_DragPanel;

	[SerializeField]
	private UILabel m_LabelContent;

	public void SetRule(string content) {
		m_LabelContent.text = content;
		m_DragPanel.ResetPosition();
		gameObject.SetActive(false);
	}

	private void OnClickCloseBtn() {
		if(DanceGroupBigMamaData.m_bInGuide) {
			Messenger.Broadcast("BIGMAMA_GUIDE_SHOWHELP");
		}
		m_DragPanel.ResetPosition();
		gameObject.SetActive (false);
	}
}
