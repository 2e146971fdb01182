/*
 * Window for the match screen: on show it starts match setup and initialises the top info and
 * target score widgets, and on hide it lets the match clean up first.
 */
using UnityEngine;
using System.Collections;

public class COsuControl : UIWnd
{
    [SerializeField]
    private MatchTopInfoCtrl m_TopInfoCtrl;
    [SerializeField]
    private CMatchBase m_MatchBase;
    [SerializeField]
    private DanceGroup_BigMamaTargetScore m_BigMamaTarge;

    public override void OnShowWnd(WndData wndData)
    {
        StartCoroutine(Init());
        m_TopInfoCtrl.Init(true, m_MatchBase);
        m_BigMamaTarge.InitBigMamaTarget();
    }

    /// <summary>
    /// Steps the match's InitMatch enumerator once per frame, ignoring what it yields, and sets
    /// ReadyShow when it finishes.
    /// </summary>
    IEnumerator Init()
    {
        IEnumerator itor = m_MatchBase.InitMatch();
        while (itor.MoveNext())
        {
            yield return null;
        }
        this.ReadyShow = true;
    }

    public override void OnHideWnd()
    {
        m_MatchBase.OnHideMatch();
        base.OnHideWnd();
    }
}
