/*
 * Stages the guide dance scene. Awake caches the scene behaviour's stand positions and dance
 * effects and sets the play vsync count, and Start fixes the camera. PlayerEnterScene puts the NPC
 * in slot 0 and the main player in slot 1, parents each one's dance effect to that player's
 * camera-facing pivot and switches both to Guide style. OnDestroy detaches the effects.
 */
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Data.Setting;

public class GuideScene : IScenceType
{
	private int m_DancerCount;

	// Dancer position (start from 0)
	private int[] m_DancerStagePos;

	private CSceneBehaviour m_SceneBehaviour;

	private IStandPlayerPosition[] m_StandPlayerPosition;

	PlayMakerFSM[] m_DanceEffects;

	#region Unity Message
	void Awake ()
	{
		m_DancerCount = 2;
		// Four slots with -1 as empty; PlayerEnterScene only ever fills slots 0 and 1.
		m_DancerStagePos = new int[] { -1, -1, -1, -1 };
		m_SceneBehaviour = GetComponent<CSceneBehaviour>();
		m_StandPlayerPosition = m_SceneBehaviour.StandPlayerPosition;
		m_DanceEffects = m_SceneBehaviour.DanceEffect;

		// setting vsync count
        GameSetting.gameSetting.VSyncCount = CommonDef.GAMESETTING_PLAY_VSYNC;
	}

	// Use this for initialization
	void Start () {
		m_SceneBehaviour.CameraFixed(true);
	}

	#endregion Unity Message

	#region Private Method
	private void _LocateEffect(PlayerBase dancerPlayer, int nIndex)
	{
		// An index outside the effect array is ignored, so a player with no matching effect is
		// still placed.
		if (nIndex >= 0 && nIndex < m_DanceEffects.Length)
		{
			PlayMakerFSM playmakerEffect = m_DanceEffects[nIndex];

			if (playmakerEffect != null)
			{
				playmakerEffect.transform.parent = dancerPlayer.RolePivot.PivotLookCamera;
				playmakerEffect.transform.localPosition = Vector3.zero;
			}
		}
	}

	private void _ClearEffect()
	{
		for (int i = 0, imax = m_DanceEffects.Length; i < imax; i++)
		{
			PlayMakerFSM playmakerEffect = m_DanceEffects[i];

			if (playmakerEffect != null)
			{
				// Effects go back to the scene root and stop following a dancer's pivot.
				playmakerEffect.transform.parent = null;
			}
		}
	}
	#endregion Private Method

	#region Public Method
	public override void PlayerEnterScene(bool bNewStyle)
	{
		// With m_DancerCount at 2 this reads index 1 of the stand positions.
		IStandPlayerPosition playerPosition = m_StandPlayerPosition[m_DancerCount - 1];

		PlayerBase npcPlayer = PrideLor.Client.Logic.CommonLogicData.NpcPlayer;
        
		if (npcPlayer != null)
		{
			m_DancerStagePos[0] = 0;
		
			npcPlayer.transform.position = playerPosition.PlayerPosition[0].position;

			this._LocateEffect(npcPlayer, 0);

			npcPlayer.CurrentStyle = PlayerStyleType.Guide;
		}

		PlayerBase mainPlayer = CommonLogicData.MainPlayer;

		if (mainPlayer != null)
		{
			m_DancerStagePos[1] = 1;
			Vector3 pos = playerPosition.PlayerPosition[1].position;

			this._LocateEffect(mainPlayer, 1);

			// Only the main player's z is forced to -1; its x and y come from slot 1.
			pos.z = -1f;
			mainPlayer.transform.position = pos;
			mainPlayer.CurrentStyle = PlayerStyleType.Guide;
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		_ClearEffect();
	}
	#endregion Public Method
}
