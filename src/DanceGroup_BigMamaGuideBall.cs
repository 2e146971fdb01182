using UnityEngine;

/// <summary>
/// A ball of the boss guide: tapped once, it hides and scores for the guide.
/// </summary>
public class DanceGroup_BigMamaGuideBall : MonoBehaviour
{
    [SerializeField]
    private DanceGroup_BigMamaGuideCtrl m_GuideCtrl;

    private bool m_bTapped = false;

    public void InitGuideBall()
    {
        m_bTapped = false;
    }

    private void OnClick()
    {
        if (!m_bTapped)
        {
            m_bTapped = true;
            gameObject.SetActive(false);
            m_GuideCtrl.OnClickGuideBall();
        }
    }
}
