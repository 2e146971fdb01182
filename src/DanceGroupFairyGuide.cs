using PrideLor.Client.Logic.DanceGroup;
using UnityEngine;

/// <summary>
/// The fairy land guide: one hint object per step, in FairyGuideStep order after NONE.
/// </summary>
public class DanceGroupFairyGuide : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_GoStepHints;

    public void ShowGuide()
    {
        gameObject.SetActive(DanceGroupFairyData.m_CurGuideStep != FairyGuideStep.NONE);
        for (int i = 0; i < m_GoStepHints.Length; i++)
        {
            m_GoStepHints[i].SetActive(i + 1 == (int)DanceGroupFairyData.m_CurGuideStep);
        }
    }

    public void GoToNextGuide()
    {
        DanceGroupFairyData.NextGuideStep();
        ShowGuide();
    }
}
