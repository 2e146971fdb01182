using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The fairy land level map; it tells the window whether the view has left the current level.
/// </summary>
public class FairyOperation : MonoBehaviour
{
    private int m_nCurLevel = 1;
    private int m_nMaxLevel = 1;
    private int m_nViewLevel = 1;
    private Callback<int> m_OnClickLevel;
    private Callback<bool> m_OnShowReturn;

    public int ViewLevel
    {
        get { return m_nViewLevel; }
    }

    public void Init(int curLevel, int maxLevel, Callback<int> onClickLevel, Callback<bool> onShowReturn)
    {
        m_nMaxLevel = maxLevel;
        m_OnClickLevel = onClickLevel;
        m_OnShowReturn = onShowReturn;
        Refresh(curLevel);
    }

    public void Refresh(int curLevel)
    {
        m_nCurLevel = curLevel;
        ReturnCurLevel();
    }

    public void ReturnCurLevel()
    {
        m_nViewLevel = m_nCurLevel;
    }

    /// <summary>
    /// A drag of the map by a number of levels, kept between level 1 and the last level.
    /// </summary>
    public void DragLevels(int levels)
    {
        int viewLevel = Mathf.Max(1, m_nViewLevel + levels);
        if (m_nMaxLevel > 0 && viewLevel > m_nMaxLevel)
        {
            viewLevel = m_nMaxLevel;
        }
        m_nViewLevel = viewLevel;
        if (m_OnShowReturn != null)
        {
            m_OnShowReturn(m_nViewLevel != m_nCurLevel);
        }
    }

    public void ClickLevel(int levelId)
    {
        if (m_OnClickLevel != null)
        {
            m_OnClickLevel(levelId);
        }
    }
}
