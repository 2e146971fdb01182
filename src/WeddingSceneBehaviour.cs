/*
 * Holds the inspector references for a wedding scene. Awake hides the minister, groom, bride and
 * audience stand points. SetNames writes the "boyname" and "girlname" strings into the name FSM,
 * and StartWedding sends "test_wedding" to the control FSM. OnWeddingEnd disables the audio and
 * passes "OnWeddingEndEvent" to the scripts on this GameObject. Each reference is null-checked
 * before use, so unassigned inspector fields are skipped without error.
 */
using UnityEngine;

/// <summary>
/// Indicate this is wedding scene manager
/// </summary>
public class WeddingSceneBehaviour : MonoBehaviour
{
    [SerializeField]
    private Transform m_StandMinisterPlayer;

    [SerializeField]
    private Transform m_StandGroomPlayer;

    [SerializeField]
    private Transform m_StandBridePlayer;

    [SerializeField]
    private Transform[] m_StandAudiencePlayer;

    [SerializeField]
    private PlayMakerFSM m_WeddingCtrlFSM;

    [SerializeField]
    private AudioSource m_AudioSource;

    [SerializeField]
    private PlayMakerFSM m_NameFSM;

    /// <summary>
    /// minister
    /// </summary>
    public Transform StandMinisterPlayer
    {
        get { return m_StandMinisterPlayer; }
    }

    /// <summary>
    /// groom 
    /// </summary>
    public Transform StandGroomPlayer
    {
        get { return m_StandGroomPlayer; }
    }

    /// <summary>
    /// bride
    /// </summary>
    public Transform StandBridePlayer
    {
        get { return m_StandBridePlayer; }
    }

    /// <summary>
    /// Char position of audience
    /// </summary>
    public Transform[] StandAudiencePlayer
    {
        get { return m_StandAudiencePlayer; }
    }

    /// <summary>
    /// Control fsm of Wedding
    /// </summary>
    public PlayMakerFSM WeddingCtrlFSM
    {
        get { return m_WeddingCtrlFSM; }
    }

    public PlayMakerFSM NameFSM
    {
        get { return m_NameFSM; }
    }

    // Use this for initialization
    void Awake()
    {
        // to disable all player position
        if (m_StandMinisterPlayer != null)
        {
            // These start hidden so nothing shows until the FSM reveals them.
            m_StandMinisterPlayer.gameObject.SetActive(false);
        }
        if (m_StandBridePlayer != null)
        {
            m_StandBridePlayer.gameObject.SetActive(false);
        }
        if (m_StandGroomPlayer != null)
        {
            m_StandGroomPlayer.gameObject.SetActive(false);
        }
        if (m_StandAudiencePlayer != null)
        {
            foreach (Transform trans in m_StandAudiencePlayer)
            {
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
            }
        }
    }

    public void SetNames(string groomName, string brideName)
    {
        if (m_NameFSM != null)
        {
            // The variable names must match those defined in the name FSM. With no name FSM
            // assigned, the call does nothing.
            m_NameFSM.FsmVariables.GetFsmString("boyname").Value = groomName;
            m_NameFSM.FsmVariables.GetFsmString("girlname").Value = brideName;
        }
    }

    public void StartWedding()
    {
        if (m_WeddingCtrlFSM != null)
        {
            // The event name must match a transition in the wedding control FSM.
            m_WeddingCtrlFSM.SendEvent("test_wedding");
        }
    }

    void OnWeddingEnd()
    {
        if (m_AudioSource != null)
        {
            // The AudioSource component is disabled rather than stopped, which also silences it.
            m_AudioSource.enabled = false;
        }
        // SendMessage on this GameObject reaches every script attached to it. DontRequireReceiver
        // avoids an error when none handles the event.
        gameObject.SendMessage("OnWeddingEndEvent", SendMessageOptions.DontRequireReceiver);
    }
}
