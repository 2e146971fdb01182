using UnityEngine;

/// <summary>
/// Rule tab: the contest's rules text, loaded when the tab opens.
/// </summary>
public class CatWalkMainUI_Rule : MonoBehaviour
{
    [SerializeField]
    private UILabel m_txtRule = null;

    public void InitRule()
    {
        m_txtRule.text = StaticData.CatWalkMgr.GetRuleData();
    }

    public void Release()
    {
        m_txtRule.text = string.Empty;
    }
}
