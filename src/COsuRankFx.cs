using UnityEngine;

/// <summary>
/// The effect that shows one rank where a note ended, for Duration seconds.
/// </summary>
public class COsuRankFx : MonoBehaviour
{
    [SerializeField]
    private BeatResultRank m_ResultRank;
    [SerializeField]
    private float m_Duration = 0.5f;

    public BeatResultRank ResultRank
    {
        get { return m_ResultRank; }
    }

    public float Duration
    {
        get { return m_Duration; }
    }

    public void PlayInPostion(Vector3 vPos)
    {
        transform.position = vPos;
        Animation ani = GetComponent<Animation>();
        if (ani != null)
        {
            ani.Play();
        }
    }

    public void Stop()
    {
        Animation ani = GetComponent<Animation>();
        if (ani != null)
        {
            ani.Stop();
        }
    }
}
