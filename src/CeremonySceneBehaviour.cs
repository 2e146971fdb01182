/*
 * Shows a list of rookies one at a time through a PlayMaker state machine. StartCeremony loads the
 * indices into a queue, fires the FSM's "Testing" event and turns on audio looping. Each time the
 * FSM calls GetRookieIndex, the next index is written to the FSM's "Index" variable and
 * "ShowRookie" is sent. StopCeremony hides the UI root and ends the audio.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using HutongGames.PlayMaker;

/// <summary>
/// Scene manager of ceremony
/// </summary>
public class CeremonySceneBehaviour : MonoBehaviour
{
    [SerializeField]
    private Transform m_TransApplicant;

    [SerializeField]
    private Transform[] m_TransRookies;

    [SerializeField]
    private CSceneCamera m_SceneCamera;

    [SerializeField]
    private PlayMakerFSM m_FsmCeremonyCtrl;

    [SerializeField]
    private GameObject m_GoUIRoot;

    [SerializeField]
    private AudioSource m_AudioSource;

    private int m_nCurIndex = 0;

    private Queue<int> m_QueRookieIndex = new Queue<int>();

    private bool m_bIsPlayAudio = false;

    public Transform TransApplicant
    {
        get { return m_TransApplicant; }
    }

    public Transform[] TransRookies
    {
        get { return m_TransRookies; }
    }

    public CSceneCamera CameraControl
    {
        get { return m_SceneCamera; }
    }

    public PlayMakerFSM FsmCeremonyCtrl
    {
        get { return m_FsmCeremonyCtrl; }
    }

    public GameObject UIRoot
    {
        get { return m_GoUIRoot; }
    }

    public AudioSource Audio
    {
        get { return m_AudioSource; }
    }

    public Transform GetRookieTransByIndex(int index)
    {
        Transform trans = null;

        // Indices are 1-based: 1 returns element 0, while 0 or anything past the array length
        // returns null.
        int idx = index - 1;
        if (idx >= 0 && idx < m_TransRookies.Length)
            trans = m_TransRookies[idx];

        return trans;
    }

    public void StartCeremony(List<int> rookieIndexList)
    {
        // convert list of int to queue of int
        m_QueRookieIndex.Clear();
        // Cleared first, so a second call does not append to indices left over from an earlier
        // run.
        for (int i = 0; i < rookieIndexList.Count; i++)
            m_QueRookieIndex.Enqueue(rookieIndexList[i]);

        m_FsmCeremonyCtrl.SendEvent("Testing");

        m_bIsPlayAudio = true;
    }

    public void StopCeremony()
    {
        m_GoUIRoot.SetActive(false);
        // The flag is cleared before stopping; otherwise Update would see audio not playing and
        // restart it on the next frame.
        m_bIsPlayAudio = false;
        m_AudioSource.Stop();
    }

    // set camera cull mask
    public void ShowPlayerTitle()
    {
        m_SceneCamera.TargetCamera.cullingMask = 1049345;
    }

    void Update()
    {
        // keep the audio looping while the ceremony plays
        if (m_bIsPlayAudio && !m_AudioSource.isPlaying)
        {
            m_AudioSource.Play();
        }
    }

    // Play Maker callback
    void GetRookieIndex()
    {
        if (m_QueRookieIndex.Count > 0)
        {
            m_nCurIndex = m_QueRookieIndex.Dequeue();
        }
        else
        {
            // An empty queue yields 0, which GetRookieTransByIndex turns into null.
            m_nCurIndex = 0;
        }

        // set custom event
        FsmInt fsmInt = m_FsmCeremonyCtrl.FsmVariables.GetFsmInt("Index");
        // The variable is set before the event is sent, so the state that handles ShowRookie reads
        // the new index.
        fsmInt.Value = m_nCurIndex;
        m_FsmCeremonyCtrl.SendEvent("ShowRookie");
    }
}
