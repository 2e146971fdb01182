/*
 * Shows the boss event's target and a bar of the score towards it.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Room;
using UnityEngine;

/// <summary>
/// The boss event's target score; shown only in a boss event room.
/// </summary>
public class DanceGroup_BigMamaTargetScore : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelTarget;

    [SerializeField]
    private UISprite m_SpriteScoreBar;

    private uint m_nTarget = 0;

    public void InitBigMamaTarget()
    {
        // Outside a boss event room the whole widget is hidden.
        bool bBigMama = RoomData.RoomType == CreateRoomType.BigMama;
        gameObject.SetActive(bBigMama);
        if (bBigMama)
        {
            m_LabelTarget.text = DanceGroupBigMamaData.m_nTargetScore.ToString();
        }
    }

    public void SetGuide(uint target)
    {
        m_nTarget = target;
        gameObject.SetActive(true);
        m_LabelTarget.text = target.ToString();
        RefreshScore(0);
    }

    public void RefreshScore(uint score)
    {
        // Example: target 1000 and score 250 fill a quarter; 1500 is clamped to full; a target of
        // 0 leaves the bar empty.
        m_SpriteScoreBar.fillAmount = m_nTarget > 0 ? Mathf.Clamp01((float)score / m_nTarget) : 0f;
    }
}
