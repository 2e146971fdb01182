/*
 * Wraps the room grid with a loading overlay and a 30-second auto refresh: setting Loading to
 * false restarts the countdown, Update counts it down, and at zero the current cells are refreshed
 * once.
 */
using UnityEngine;

public class AmusementHall_RoomList : MonoBehaviour {
	[SerializeField]
	private UIOverlappedGrid m_RoomGrid = null;
	[SerializeField]
	private UISprite m_LoadingAni = null;
	[SerializeField]
	private BoxCollider m_LoadingBlock = null;

	private bool m_HasInit = false;
	private bool m_Loading = false;
	/// <summary>
	/// Seconds until the next auto refresh; 0 or less means it is off. It starts at 0, so nothing
	/// refreshes before the first load finishes.
	/// </summary>
	private float m_RefreshTime = 0f;

	public bool HasInit
	{
		get
		{
			return m_HasInit;
		}
		set
		{
			m_HasInit = value;
		}
	}

	/// <summary>
	/// Write-only. True shows the spinner and the input-blocking collider; false hides both and
	/// arms the 30-second timer.
	/// </summary>
	public bool Loading
	{
		set
		{
			m_Loading = value;
			if( !m_Loading )
			{
				m_RefreshTime = 30.0f;
            }
			m_LoadingAni.gameObject.SetActive( m_Loading );
			m_LoadingBlock.gameObject.SetActive( m_Loading );
		}
	}

	private void Update()
	{
		if( m_RefreshTime > 0 )
		{
			m_RefreshTime -= Time.deltaTime;
			// Fires once; the timer stays at or below zero until Loading is set to false again.
			if( m_RefreshTime <= 0.0f )
			{
				RefreshCurrent();
			}
		}
	}

	public void ReinitList( int nPage )
	{
		m_HasInit = true;
		m_RoomGrid.InitGrid( nPage );
	}

	public void ShowList()
	{
		m_RoomGrid.ShowGrid();
	}

	public void RefreshCurrent()
	{
		m_RoomGrid.RefreshCell();
	}
}
