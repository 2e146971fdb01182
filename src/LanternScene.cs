/*
 * Runs the lantern scene's book animation and alpha fades through a PlayMaker FSM on the same
 * GameObject. One pending-animation flag and one finish callback are shared by all of them.
 * OpenMagicBook sends OpenBook and either waits frame by frame until the flag clears or stores a
 * callback. PreviousPage, NextPage and FinishPlayAnimation clear the flag, and FinishPlayAnimation
 * also fires and drops the stored callback. Tween alpha controls register one per type, and fades
 * run on the registered ones among the requested types.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Logic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Setting;

public class LanternScene : IScenceType
{
	public delegate void OnFinished();
	private PlayMakerFSM m_PlayMaker;

	/// <summary>
	/// Set by the coroutine OpenMagicBook and by DoTweenAlphaFadeOut; cleared by PreviousPage,
	/// NextPage and FinishPlayAnimation.
	/// </summary>
	private bool m_bNeedPlayAni = false;

    public OnFinished m_OnFinished = null;

	private Dictionary<LanternTweenAlphaType, LanternTweenAlphaControl> m_DicTweenAlphaControl = new Dictionary<LanternTweenAlphaType, LanternTweenAlphaControl>();


	#region Unity Message
    void Awake()
    {
        m_PlayMaker = gameObject.GetComponent<PlayMakerFSM>();
        // setting vsync count
        GameSetting.gameSetting.VSyncCount = CommonDef.GAMESETTING_IDLE_VSYNC;
    }
	#endregion Unity Message

	#region Public Method
    public override void PlayerEnterScene(bool bNewStyle)
	{
		PlayerBase mainPlayer = CommonLogicData.MainPlayer;

		if (bNewStyle && mainPlayer != null)
		{
			mainPlayer.CurrentStyle = PlayerStyleType.World;
		}
	}

	public IEnumerator OpenMagicBook()
	{
		m_bNeedPlayAni = true;

		if (m_PlayMaker != null)
			m_PlayMaker.SendEvent("OpenBook");

		// The coroutine ends only after one of the page or finish methods clears the flag.
		while (m_bNeedPlayAni)
		{
			yield return null;
		}
	}

    /// <summary>
    /// Unlike the coroutine overload this leaves m_bNeedPlayAni as it is, so PreviousPage and
    /// NextPage act only if the flag is already set; the callback runs from FinishPlayAnimation.
    /// </summary>
    public void OpenMagicBook(OnFinished onFinished)
    {
        m_OnFinished = onFinished;
        if (m_PlayMaker != null)
            m_PlayMaker.SendEvent("OpenBook");
    }

	public bool RegisterTweenAlphaControl(LanternTweenAlphaControl control)
	{
		bool bIsSuccess = false;

		// Null, the None type and duplicates are refused; an existing control of the same type is
		// kept, not replaced.
		if (control != null && control.TweenAlphaType != LanternTweenAlphaType.None && !m_DicTweenAlphaControl.ContainsKey(control.TweenAlphaType))
		{
			m_DicTweenAlphaControl.Add(control.TweenAlphaType, control);
			bIsSuccess = true;
		}

		return bIsSuccess;
	}

	public void DeregisterTweenAlphaControl(LanternTweenAlphaType type)
	{
		if (m_DicTweenAlphaControl.ContainsKey(type))
		{
			m_DicTweenAlphaControl.Remove(type);
		}
	}

	/// <summary>
	/// 更换场景时调用
	/// </summary>
    public void DoTweenAlphaFadeOut(List<LanternTweenAlphaType> typeList, string animationName, OnFinished onFinished)
	{
		LanternTweenAlphaControl tweenAlphaControl = null;

		for (int i = 0, imax = typeList.Count; i < imax; i++)
		{
			tweenAlphaControl = GetLanternTweenAlphaControlByType(typeList[i]);

			if (tweenAlphaControl != null)
			{
				// Every matching type stores the same callback, so one FinishPlayAnimation fires
				// it once for all fades; for example, types A and B both registered start two
				// fades with one callback, while a list with no registered type leaves the
				// callback and flag unchanged.
				m_OnFinished = onFinished;
                tweenAlphaControl.DoAlphaFadeOut(gameObject, animationName);
                m_bNeedPlayAni = true;
                tweenAlphaControl = null;
			}
		}
	}

	public void FinishTweenAlphaFadeOut()
	{
		// Resets every registered control, not only the types passed to the last fade-out.
		foreach (KeyValuePair<LanternTweenAlphaType, LanternTweenAlphaControl> kvp in m_DicTweenAlphaControl)
		{
			kvp.Value.ResetTweenAlpha();
		}
	}

	private LanternTweenAlphaControl GetLanternTweenAlphaControlByType(LanternTweenAlphaType type)
	{
		LanternTweenAlphaControl tweenAlphaControl = null;
		
		if (m_DicTweenAlphaControl.ContainsKey(type))
		{
			tweenAlphaControl = m_DicTweenAlphaControl[type];
		}

		return tweenAlphaControl;
	}

    private void PreviousPage()
    {
        // The flag check sends each page event at most once per pending animation; later calls do
        // nothing until the flag is set again.
        if (m_bNeedPlayAni && m_PlayMaker != null)
        {
            m_bNeedPlayAni = false;
            m_PlayMaker.SendEvent("previous");
        }
    }

    private void NextPage()
    {
        if (m_bNeedPlayAni && m_PlayMaker != null)
        {
            m_bNeedPlayAni = false;
            m_PlayMaker.SendEvent("next");
        }
    }

    private void FinishPlayAnimation()
    {
        // Clearing the flag here also ends a running OpenMagicBook coroutine on its next frame.
        m_bNeedPlayAni = false;
        if (m_OnFinished != null)
        {
            m_OnFinished();
            // remove all callbacks attached to this delegate
            m_OnFinished = null;
        }
    }
	#endregion Public Method
}
