using PrideLor.Client.Logic.Tips;
using UnityEngine;

/// <summary>
/// A rules panel: shows a rule text and calls back when it is closed.
/// </summary>
public class Glob_RuleCtrl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelRule;

    private CallBKNoData m_OnHide;

    public void SetRule(string rule)
    {
        m_LabelRule.text = rule;
    }

    public void SetOnHide(CallBKNoData onHide)
    {
        m_OnHide = onHide;
    }

    private void OnClickClose()
    {
        gameObject.SetActive(false);
        if (m_OnHide != null)
        {
            m_OnHide();
        }
    }
}
