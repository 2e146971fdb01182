/*
 * Serves as the rank tab page. InitRank tells the rank list to start at page 0, and each rank-list
 * reply from the server recomputes the page count, shows the player's group rank and redraws the
 * list. Cleanup on release and on close is handed to the list.
 */
using UnityEngine;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Data.GeneEffect;
using PrideLor.Client.Logic.SocialNetwork;

public class CatWalkMainUI_Rank : NetMonoBehaviour
{
    [SerializeField]
    private CatWalkMainUI_RankList m_RankList = null;
    [SerializeField]
    private int m_nItemCount = 0;
    [SerializeField]
    private TweenPosition m_tweenMyRank = null;
    [SerializeField]
    private UILabel m_txtMyRank = null;

    private int m_nMaxPage = 0;
    public int ItemCount
    {
        get{ return m_nItemCount; }
    }

    public int MaxPage
    {
        get{ return m_nMaxPage; }
    }

    private bool m_isEnableMyRank = false;

    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_GetRankListRes, OnCatWalkGetRankInfos);
    }

    /************************Control-Function***********************/
    public void InitRank()
    {
        m_RankList.InitRankList(0);        
    }

    public void Release()
    {
        m_RankList.ReleaseRankList();
    }

    void OnClickClose()
    {
        Release();
        gameObject.SetActive(false);
    }

    void OnClickMyRank()
    {
        // Each click reverses the tween direction, sliding the own-rank panel in and out.
        m_isEnableMyRank = !m_isEnableMyRank;
        m_tweenMyRank.Play(m_isEnableMyRank);
    }

    private void OnCatWalkGetRankInfos(GameMsgBase msg)
    {
        // This is ceiling division: 23 ranks at 10 items per page gives (23 + 9) / 10 = 3 pages.
        // The long cast keeps the sum from overflowing, and m_nItemCount, which is set in the
        // inspector, must not be zero.
        m_nMaxPage = (int)(((long)CatWalkRankData.MaxRankCount + m_nItemCount - 1) / m_nItemCount);
        m_txtMyRank.text = "No." + CatWalkRankData.SelfGroupRank;
        m_RankList.RefreshList();
    }
}
