/*
 * Plays one animation clip up to a chosen percentage of its length and then holds it there. Start
 * freezes the clip at speed 0, records its length and starts it. PlayToProgress lets the clip run
 * at normal speed only while it is behind the target. Update freezes it again once the target is
 * reached. Start must run first, because the other methods use the state it stores.
 */
using UnityEngine;

public class AnimationProgress : MonoBehaviour
{
    [SerializeField]
    private Animation m_Animation;

    [SerializeField]
    private string m_strClipName;
    private AnimationState m_AniState;

    // Use this for initialization
    void Start()
    {
        if (m_Animation == null)
        { m_Animation = this.gameObject.GetComponent<Animation>(); }

        if (m_Animation != null)
        {
            // 开始时将速度置为 0
            if (string.IsNullOrEmpty(m_strClipName))
            {
                // With no clip name set in the inspector, the Animation's default clip is used.
                m_strClipName = m_Animation.clip.name;
            }
            m_AniState = m_Animation[m_strClipName];
            m_AniState.speed = 0;
            // 取得动画长度
            m_nAniLen = m_AniState.length;
            m_Animation.Play(m_strClipName);
        }
        else
        {
            Debug.LogError("AnimationProgress Start,Current GameObject Has No Component Animation : " + gameObject.name);
        }
    }

    public bool IsPlaying
    {
        get
        {
            if (m_Animation != null)
            {
                return m_Animation.isPlaying;
            }
            return false;
        }
    }

    bool m_isDoAni;
    float m_nAniLen;
    float m_nTargetTime;
    public void PlayToProgress(byte nProgress)
    {
        // Maps a 0–100 byte to a time on the clip: a 4 s clip at 25 gives 1.0 s.
        m_nTargetTime = m_nAniLen * nProgress / 100f;
        if (m_AniState == null)
        {
            return;
        }
        if (m_AniState.time < m_nTargetTime)
        {
            m_AniState.speed = 1;
            m_isDoAni = true;
        }
        else
        {
            // At or past the target the clip is only frozen and is never rewound; ResetProgress is
            // the way back.
            m_AniState.speed = 0;
            m_isDoAni = false;
        }
        Debug.Log("AnimationProgress Change Speed " + m_AniState.speed);

    }
    public void ResetProgress()
    {
        m_AniState.time = 0;
        m_isDoAni = false;
        m_AniState.speed = 0;
        m_Animation.Play(m_strClipName);
    }
    void Update()
    {
        if (!m_isDoAni)
        { return; }
        // Checked each frame, so the clip stops up to one frame past the target.
        if (m_AniState.time >= m_nTargetTime)
        {
            m_isDoAni = false;
            m_AniState.speed = 0;
        }
    }
}
