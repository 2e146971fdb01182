/*
 * Shows the PK win or lose panel and handles leaving the battle. Awake starts both panels hidden,
 * and ShowPKResult turns one of them on.
 */
using UnityEngine;
using PrideLor.Client;
using PrideLor.Client.Data.UI;
using PrideLor.Client.Common;
using PrideLor.Client.Datas;
using PrideLor.Client.Logic;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.CatWalk;

public class CatWalkPKUI_Result : MonoBehaviour
{
	[SerializeField]
	private GameObject m_ObjWin;
	[SerializeField]
	private GameObject m_ObjLose;
	
	private void Awake()
	{
		m_ObjWin.SetActive(false);
		m_ObjLose.SetActive(false);
	}

	/// <summary>
	/// Neither panel is turned off here; only Awake hides them.
	/// </summary>
	public void ShowPKResult(bool isWin)
	{
		if(isWin)
		{
			m_ObjWin.SetActive(true);
		}
		else
		{
			m_ObjLose.SetActive(true);
		}
	}

	/// <summary>
	/// Restores the main player's visibility flag and hides the PK window. It then releases the
	/// catwalk scene if it can be found, and otherwise logs an error. The battle data is released
	/// and the switch to catwalk amusement happens in either case.
	/// </summary>
	private void OnClickLeave()
	{
		PlayerBase mainPlayer = CommonLogicData.MainPlayer;
		if ( mainPlayer != null )
		{
			mainPlayer.IsToShow = true;
		}
        UIMgr.HideUI(UIFlag.ui_catwalkpk);
		if(CSceneBehaviour.Current!=null)
		{
			CatWalkScene gtCatWalkScene = CSceneBehaviour.Current.gameObject.GetComponent<CatWalkScene>();
			if(gtCatWalkScene!=null)
			{
				gtCatWalkScene.ReleaseCatWalkScene();
			}
			else
			{
				Debug.LogError("CatWalkPKUI_Result OnClickLeave,gtCatWalkScene can not be null.");
			}
		}
		else
		{
			Debug.LogError("CatWalkPKUI_Result OnClickLeave,CSceneBehaviour.Current can not be null.");
		}
		CatWalkBattleData.ReleaseCatWalkBattleData();
		MainLogic.SwitchToCatWalkAmusement();
	}

}
