/*
 * Fills one row of the rank list from a CatWalkRankGroupInfo. The row shows the group name, leader
 * name, member count, win count, score, member head icons, a badge icon loaded asynchronously, and
 * either a rank image or a rank number. Rows for the player's own group use the "Self" background
 * sprites, and all other rows use the "Other" set. ReleaseRankItem undoes InitRankItem by
 * releasing the head icons and the badge texture request and hiding the member icons.
 */
using System;
using UnityEngine;
using PrideLor.Client.Loader;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Data.GeneEffect;
using PrideLor.Client.Data;
using PrideLor.Client.Data.Tips;

public class CatWalkMainUI_RankItem : MonoBehaviour
{
    [SerializeField]
    private HeadIconTexture m_LeaderHeadIcon = null;
    [SerializeField]
    private HeadIconTexture[] m_arrMemberHeadIcon = null;

    [SerializeField]
    private UITexture m_picGroupIcon = null;

    [SerializeField]
    private GameObject m_LoadingTexture = null;

    [SerializeField]
    private UILabel m_txtDanceGroupName = null;

    [SerializeField]
    private UILabel m_txtTitleName = null;

    [SerializeField]
    private UILabel m_txtTitleJob = null;

    [SerializeField]
    private UILabel m_txtMemberCount = null;

    [SerializeField]
    private UILabel m_txtTurnCount = null;

    [SerializeField]
    private UILabel m_txtScore = null;

    [SerializeField]
    private UISprite m_picRank = null;
    [SerializeField]
    private UILabel m_txtRank = null;

    [SerializeField]
    private UISprite m_picbgTop = null;
    [SerializeField]
    private UISprite m_picbgBG = null;
    [SerializeField]
    private UISprite m_picbgMember = null;
    [SerializeField]
    private UISprite m_picbgRank = null;

    /// <summary>
    /// There are two sets of sprite names, set in the inspector. SwitchBackGround copies one set
    /// onto the four background sprites.
    /// </summary>
    [SerializeField]
    private string m_strbgTopOther = null;
    [SerializeField]
    private string m_strbgBGOther = null;
    [SerializeField]
    private string m_strbgMemberOther = null;
    [SerializeField]
    private string m_strbgRankOther = null;

    [SerializeField]
    private string m_strbgTopSelf = null;
    [SerializeField]
    private string m_strbgBGSelf = null;
    [SerializeField]
    private string m_strbgMemberSelf = null;
    [SerializeField]
    private string m_strbgRankSelf = null;

    /// <summary>
    /// Remembers the requested badge icon name, so ReleaseRankItem can release the same texture.
    /// </summary>
    private string m_strGroupIcon = null;

    void Start() 
    {
        // Applies the self background as the starting look. InitRankItem then chooses the correct
        // set for each row.
        SwitchBackGround(true);
        GlobalFunc.SetFont(gameObject);
    }

    /************************Control-Function***********************/
    public void InitRankItem(CatWalkRankGroupInfo groupInfo)
    {
        // A row counts as the player's own when its group ID equals MyDanceGroupData.m_MyGroupId.
        SwitchBackGround(groupInfo.m_nDanceGroupID == MyDanceGroupData.m_MyGroupId);
        // Shows as many member icons as there are member IDs and hides the rest. For example, 4
        // members with 6 icons shows icons 0–3 and hides icons 4–5. m_listIsBoy is read at the
        // same index, so it must be at least as long as m_listMemberIDs.
        for(int i = 0; i < m_arrMemberHeadIcon.Length; ++i)
        {
            if(i < groupInfo.m_listMemberIDs.Count)
            {
                m_arrMemberHeadIcon[i].gameObject.SetActive(true);
                m_arrMemberHeadIcon[i].InitHeadIcon(groupInfo.m_listMemberIDs[i], groupInfo.m_listIsBoy[i]);
            }
            else
            {
                m_arrMemberHeadIcon[i].gameObject.SetActive(false);
            }
        }
        m_txtDanceGroupName.text = groupInfo.m_strGroupName;
        m_txtTitleName.text = groupInfo.m_strLeaderName;
        m_txtTitleJob.text = SystemTips.GetTipsContent("DanceGroup_Leader");
        m_txtMemberCount.text = groupInfo.m_nMemberCount.ToString();
        m_txtTurnCount.text = groupInfo.m_nWinCount.ToString();
        m_txtScore.text = groupInfo.m_nScore.ToString();
        // The badge ID resolves to a sprite name, which then serves as the IconLoader key for the
        // group icon texture.
        CTuanhuiBadgeInfo tuanhuiBadgeInfo = StaticData.EffectInfoMgr.GetTuanhuiBadgeInfoById(groupInfo.m_nBadgeID);
        SetIcon(tuanhuiBadgeInfo.m_spriteName);
        SetRank(groupInfo.m_nRank);
    }

    /// <summary>
    /// The loading indicator stays visible until DownLoadIconFinish runs, and that callback hides
    /// it whether or not a texture was found.
    /// </summary>
    void SetIcon(string strIcon)
    {
        EnableLoadingTexture(true);
        m_strGroupIcon = strIcon;
        IconLoader.LoadTextureAsync(strIcon, DownLoadIconFinish);
    }

    void DownLoadIconFinish(string strIcon)
    {
        // The texture is looked up by the name the loader passes back, not by m_strGroupIcon.
        Texture tex = IconLoader.GetTexture(strIcon);
        if(tex != null)
        {
            if(m_picGroupIcon != null)
            {
                m_picGroupIcon.mainTexture = tex;
            }
            else
            {
                Debug.LogError("MyDanceGroupUI_ChangeTuanhuiItem DownLoadIconFinish,m_picGroupIcon can not be null.");
            }
        }
        else
        {
            Debug.LogError("MyDanceGroupUI_ChangeTuanhuiItem DownLoadIconFinish,there is no icon: " + strIcon);
        }
        EnableLoadingTexture(false);
    }

    void EnableLoadingTexture(bool isEnable)
    {
        if(m_LoadingTexture != null)
        {
            m_LoadingTexture.SetActive(isEnable);
        }
    }

    public void ReleaseRankItem()
    {
        m_LeaderHeadIcon.ReleaseHeadIcon();
        for(int i = 0; i < m_arrMemberHeadIcon.Length; ++i)
        {
            m_arrMemberHeadIcon[i].ReleaseHeadIcon();
        }
        // The same callback is passed that LoadTextureAsync registered, alongside the stored icon
        // name.
        IconLoader.ReleaseTexture(m_strGroupIcon, DownLoadIconFinish);
        HideAllItem();
    }

    /// <summary>
    /// Ranks 1 to 4 use image sprites, while any other rank shows as text with at least two digits:
    /// 7 becomes "NO.07" and 123 becomes "NO.123". The text label is hidden first, so for ranks 1
    /// to 4 only the image is visible.
    /// </summary>
    void SetRank(uint nRank)
    {
        m_txtRank.gameObject.SetActive(false);
        switch(nRank)
        {
            case 1:
            {
                m_picRank.spriteName = "pf_diyi";
                // Resizes the sprite to its native size, because each rank image can have
                // different dimensions.
                m_picRank.MakePixelPerfect();
                m_picRank.gameObject.SetActive(true);
            }
            break;
            case 2:
            {
                m_picRank.spriteName = "pf_dier";
                m_picRank.MakePixelPerfect();
                m_picRank.gameObject.SetActive(true);
            }
            break;
            case 3:
            {
                m_picRank.spriteName = "pf_disan";
                m_picRank.MakePixelPerfect();
                m_picRank.gameObject.SetActive(true);
            }
            break;
            case 4:
            {
                m_picRank.spriteName = "pf_disi";
                m_picRank.MakePixelPerfect();
                m_picRank.gameObject.SetActive(true);
            }
            break;
            default:
            {
                m_txtRank.text = "NO." + nRank.ToString("00");
                m_txtRank.gameObject.SetActive(true);
                m_picRank.gameObject.SetActive(false);
            }
            break;
        }
    }

    void SwitchBackGround(bool isSelf)
    {
        if(isSelf)
        {
            m_picbgTop.spriteName = m_strbgTopSelf;
            m_picbgBG.spriteName = m_strbgBGSelf;
            m_picbgMember.spriteName = m_strbgMemberSelf;
            m_picbgRank.spriteName = m_strbgRankSelf;
        }
        else
        {
            m_picbgTop.spriteName = m_strbgTopOther;
            m_picbgBG.spriteName = m_strbgBGOther;
            m_picbgMember.spriteName = m_strbgMemberOther;
            m_picbgRank.spriteName = m_strbgRankOther;
        }
    }

    /// <summary>
    /// Releases and hides only the member icons. The leader icon, the badge and the text labels are
    /// left as they are.
    /// </summary>
    public void HideAllItem()
    {
        for(int i = 0; i < m_arrMemberHeadIcon.Length; ++i)
        {
            m_arrMemberHeadIcon[i].ReleaseHeadIcon();
            m_arrMemberHeadIcon[i].gameObject.SetActive(false);
        }
    }
}
