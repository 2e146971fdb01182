/*
 * Runs the carousel scene event on the client. Awake finds the carousel's event item, stops its
 * animation, adds an audio source, and collects its buttons and the indices of its child scene
 * items. OnMerryGoRound starts the clip at the elapsed time sent from the network, blocks invites
 * and clicks, and plays the ride music if the local player is on one of those items. While the
 * clip runs, Update switches the music as the local player joins or leaves. When the clip stops,
 * Update restores the buttons and the scene music.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using PrideLor.Client;
using PrideLor.Client.Loader;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Logic.UI;
using PrideLor.Client.Network.Amusement;

public class SceneEvent_MerryGoRound : MonoBehaviour
{
	Animation m_CarrouselAni = null;

	AudioSource m_CarrouselAudio = null;
	MusicLoader m_MusicLoader = null;
	UIButtonMessage[] m_CarrouselBtn = null;

	bool m_IsRunning = false;
	bool m_IsMusic = false;

	string m_MusicName = string.Empty;
	List<int> m_RelatedItemIndex = new List<int>();

	// NetWork data
	public void OnMerryGoRound(AmusementEventParam_MerryGoRound param)
	{
		// A run starts only if the elapsed time is shorter than the clip. For example, 12 into a
		// 30-long clip starts at 12, while 30 or more leaves the carousel idle.
		if (m_CarrouselAni != null && param.m_Duration < m_CarrouselAni[m_CarrouselAni.clip.name].length)
		{
			AmusementMgr.ChangeDeviceInviteBtn(m_RelatedItemIndex, true);

			if (m_CarrouselBtn != null)
			{
				foreach (UIButtonMessage button in m_CarrouselBtn)
				{
					// While the ride runs, clicks on the carousel go to OnForbiddenCarrousel;
					// Update puts OnClickItem back when it ends.
					button.functionName = "OnForbiddenCarrousel";
				}
			}

			m_IsRunning = true;

			m_CarrouselAni[m_CarrouselAni.clip.name].time = param.m_Duration;
			m_CarrouselAni.Play();

			m_MusicName = param.m_MusicName;

			if (m_CarrouselAudio != null && NeedPlayMusic() && !string.IsNullOrEmpty(m_MusicName))
			{
				m_IsMusic = true;

				// Scene music stops before the ride music loads, and Update starts it again when
				// the ride music ends.
				MediaPlayerMgr.StopMusic();
				StartCoroutine(PlayMusic(m_MusicName));
			}
			else
			{
				m_IsMusic = false;
			}
		}
	}

	void Awake()
	{
		if (CSceneBehaviour.Current != null)
		{
			ISceneEventItem ev = CSceneBehaviour.Current.GetSceneEventItemByID(PrideLor.Client.Common.SceneEventID.MerryGoRound);
			if (ev != null)
			{
				m_CarrouselAni = ev.Go.GetComponent<Animation>();
				if (m_CarrouselAni != null)
				{
					m_CarrouselAni.Stop();
				}

				// A hidden audio source is added to the carousel object to play the loaded ride
				// music.
				m_CarrouselAudio = ev.Go.AddComponent<AudioSource>();
				m_CarrouselAudio.hideFlags = HideFlags.HideAndDontSave;
				m_CarrouselAudio.volume = 1.0f;
				m_CarrouselAudio.pitch = 1.0f;

				m_CarrouselBtn = ev.Go.GetComponentsInChildren<UIButtonMessage>();

				SceneItem[] items = ev.Go.GetComponentsInChildren<SceneItem>();
				foreach (SceneItem item in items)
				{
					m_RelatedItemIndex.Add(item.ItemIndex);
				}
			}
		}
	}

	void Update()
	{
		if (m_IsRunning)
		{
			// The run ends once the clip is no longer playing.
			if (!m_CarrouselAni.isPlaying)
			{
				AmusementMgr.ChangeDeviceInviteBtn(m_RelatedItemIndex, false);

				foreach (UIButtonMessage button in m_CarrouselBtn)
				{
					button.functionName = "OnClickItem";
				}

				m_IsRunning = false;
				if (m_IsMusic)
				{
					m_IsMusic = false;
					MediaPlayerMgr.StartMusic();
					ReleaseMusic();
				}
			}
			else
			{
				if (m_IsMusic)
				{
					if (!NeedPlayMusic())
					{
						m_IsMusic = false;
						// The scene music is resumed as soon as the local player leaves the seat.
						MediaPlayerMgr.StartMusic();
						ReleaseMusic();
					}
				}
				else
				{
					// A local player who sits down mid-run starts the ride music here.
					if (m_CarrouselAudio != null && NeedPlayMusic() && !string.IsNullOrEmpty(m_MusicName))
					{
						m_IsMusic = true;

						MediaPlayerMgr.StopMusic();
						StartCoroutine(PlayMusic(m_MusicName));
					}
				}
			}
		}
	}

	bool NeedPlayMusic()
	{
		bool needPlay = false;

		// True only when the local player's item index is one of the carousel's items; an empty
		// list gives false.
		foreach (int idx in m_RelatedItemIndex)
		{
			if (idx == AmusementData.m_MeItemIndex)
			{
				needPlay = true;
				break;
			}
		}

		return needPlay;
	}

	IEnumerator PlayMusic(string music)
	{
		m_MusicLoader = new MusicLoader(music, CommonValue.AudioExtensionType, CommonValue.AudioType);

		// The loader's enumerator advances one step per frame until it finishes.
		IEnumerator itor = m_MusicLoader.LoadMusicSync(false);
		while (itor.MoveNext())
		{
			yield return null;
		}

		// ReleaseMusic may run during loading and clear the loader, so the loader is checked again
		// here.
		if (m_MusicLoader != null)
		{
			while (!m_MusicLoader.audioClip.isReadyToPlay)
			{
				yield return null;
			}

			m_CarrouselAudio.clip = m_MusicLoader.audioClip;
			m_CarrouselAudio.Play();
		}
		else
		{
			ReleaseMusic();
		}
	}

	void ReleaseMusic()
	{
		if (m_CarrouselAudio != null)
		{
			m_CarrouselAudio.Stop();

			if (m_MusicLoader != null)
			{
				m_MusicLoader.Realease();
				m_MusicLoader = null;
			}

			if (m_CarrouselAudio.clip != null)
			{
				// The loaded clip is destroyed and cleared, so the audio source holds nothing
				// between runs.
				Destroy(m_CarrouselAudio.clip);
				m_CarrouselAudio.clip = null;
			}
		}

		m_MusicName = string.Empty;
	}

	void OnDestroy()
	{
		ReleaseMusic();
	}
}
