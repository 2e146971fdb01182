/*
 * Fills and animates the VS cut scene shown at a round switch. InitCutScene shows a head icon for
 * each role in the left and right team lists, up to the number of icon slots, and hides the
 * remaining slots. SetCurRound picks two digit sprites for the round number. PlayAni starts the VS
 * panel and side-grid tweens, and ResetAni returns them to their start values.
 */
using UnityEngine;
using System.Collections.Generic;
using PrideLor.Client;
using PrideLor.Client.Data.UI;
using PrideLor.Client.Common;
using PrideLor.Client.Datas;
using PrideLor.Client.Network;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.CatWalk;

public class CatWalkPKUI_CutScene : MonoBehaviour
{
	[SerializeField]
	private UISprite m_picRound1;
	
	[SerializeField]
	private UISprite m_picRound2;

	/// <summary>
	/// Indexed in step with m_arrLeftIcons, with loops bounded by the HeadIconTexture array's
	/// length, so this array needs at least as many entries as that one.
	/// </summary>
	[SerializeField]
	private GameObject[] m_objLeftIcon;
	
	[SerializeField]
	private GameObject[] m_objRightIcon;
	
	[SerializeField]
	private HeadIconTexture[] m_arrLeftIcons;
		
	[SerializeField]
	private HeadIconTexture[] m_arrRightIcons;

	[SerializeField]
	private UIPanel m_vsPanel;

	[SerializeField]
	private TweenAlpha m_taVSobj;

	[SerializeField]
	private TweenScale m_tsVSobj;

	[SerializeField]
	private TweenPosition m_tpLeftGrid;

	[SerializeField]
	private TweenPosition m_tpRightGrid;

	public void InitCutScene(List<uint> listRoleIDLeft,List<uint> listRoleIDRight)
	{
		// i carries over from the fill loop into the hide loop, so only slots past the last filled
		// index are hidden. With a null list, i stays 0 and every slot is hidden. A role whose
		// info is missing is logged and its slot is left as it was.
		int i=0;
		if(listRoleIDLeft!=null)
		{
			for(;i<listRoleIDLeft.Count;i++)
			{
				if(i>=m_arrLeftIcons.Length)
				{
					break;
				}
				CatWalkBattlePlayerInfo playInfo= CatWalkBattleData.GetCatWalkPlayerInfo(listRoleIDLeft[i]);
				if(playInfo!=null)
				{
					m_objLeftIcon[i].SetActive(true);
					m_arrLeftIcons[i].InitHeadIcon(listRoleIDLeft[i],playInfo.m_isBoy);
				}
				else
				{
					Debug.LogError("CatWalkPKUI_CutScene InitCutScene,Left CatWalkBattlePlayerInfo can not be null.");
				}
			}
		}
		for(;i<m_arrLeftIcons.Length;i++)
		{
			m_objLeftIcon[i].SetActive(false);
		}

		i=0;
		if(listRoleIDRight!=null)
		{
			for(;i<listRoleIDRight.Count;i++)
			{
				if(i>=m_arrRightIcons.Length)
				{
					break;
				}
				CatWalkBattlePlayerInfo playInfo= CatWalkBattleData.GetCatWalkPlayerInfo(listRoleIDRight[i]);
				if(playInfo!=null)
				{
					m_objRightIcon[i].SetActive(true);
					m_arrRightIcons[i].InitHeadIcon(listRoleIDRight[i],playInfo.m_isBoy);
				}
				else
				{
					Debug.LogError("CatWalkPKUI_CutScene InitCutScene,Right CatWalkBattlePlayerInfo can not be null.");
				}
			}
		}
		for(;i<m_arrRightIcons.Length;i++)
		{
			m_objRightIcon[i].SetActive(false);
		}
	}

	public void SetCurRound(int nRound)
	{
		// Splits the round into tens and units. For example, 12 gives 1 and 2, which become the
		// suffixes 01 and 02; a round of 100 or more yields a tens value above 9.
		int nShowRound=nRound/10;
		int nShowRound2=nRound-nShowRound*10;
		m_picRound1.spriteName="t_huihe_"+nShowRound.ToString("00");
		m_picRound2.spriteName="t_huihe_"+nShowRound2.ToString("00");
	}

	public void ResetAni()
	{		
		m_taVSobj.Reset();
		m_tsVSobj.Reset();
		m_tpLeftGrid.Reset();
		m_tpRightGrid.Reset();
		// Besides resetting the tweens, the panel scale, panel alpha and grid positions are
		// written from each tween's from value, so the start state shows at once.
		m_vsPanel.transform.localScale=m_tsVSobj.from;
		m_vsPanel.alpha=m_taVSobj.from;
		m_tpLeftGrid.transform.localPosition=m_tpLeftGrid.from;
		m_tpRightGrid.transform.localPosition=m_tpRightGrid.from;
	}
	
	public void PlayAni()
	{
		m_taVSobj.Play(true);
		m_tsVSobj.Play(true);
		m_tpLeftGrid.Play(true);
		m_tpRightGrid.Play(true);
	}

}
