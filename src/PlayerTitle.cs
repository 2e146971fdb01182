/*
 * Builds and lays out the overhead title for a player or NPC. The title holds the name label, a
 * VIP icon, a dance group line with a position sprite and a tuanhui badge and effect, a medal row,
 * a wedding ring effect, a transform title effect and a seven-colour display. Setters change label
 * text or assets and then call the RefreshPos_* helpers. These helpers measure the name label's
 * printed width and read the role name area's height, so the pieces beside and above the name stay
 * aligned. Assets come from EffectLoader, IconLoader and PrefabLoader, either through load
 * callbacks or through coroutines that step a loader iterator once per frame. Each load has a
 * matching release path, and UnloadPlayerTitleEffect runs all of them together.
 */
using UnityEngine;
using PrideLor.Client.Config.Videoclip;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Medal;
using PrideLor.Client.Config.MedalConfig;
using System.Collections.Generic;
using PrideLor.Client.Loader;
using PrideLor.Client.Common;
using PrideLor.Client.Data.GeneEffect;
using System.Collections;
using PrideLor.Client.Config.FlashMap.FlashCharacter;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.VIP;
using PrideLor.Client.Data.Flash;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Data.Transform;
using PrideLor.Client.Data.StaticData;

public class PlayerTitle : MonoBehaviour, PlayerTitleBase
{
    [SerializeField]
    private GameObject m_goDanceGroupArea;
    [SerializeField]
    private UILabel m_DanceGroup;
    [SerializeField]
    private GameObject m_DanceGroupPosGo;
    [SerializeField]
    private UISprite m_DanceGroupPos;
    [SerializeField]
    private UITexture m_danceGroupTuanhuiBadgeSP;
    [SerializeField]
    private GameObject m_danceGroupTuanhui;
    [SerializeField]
    private Transform m_danceGroupTuanhuiEffectTF;
    /// <summary>
    /// Template that GetEmptyItemNode clones once for each medal slot the pool lacks.
    /// </summary>
    [SerializeField]
    private MedalGlodIcon m_preMedalIcon;
    [SerializeField]
    private UISimpleGrid m_medalGrid;
    [SerializeField]
    private GameObject m_goRoleNameArea;
    [SerializeField]
    private UILabel m_NameLabel;
    [SerializeField]
    private GameObject m_goVIPIcon;
    [SerializeField]
    private UISprite m_spriteVIP;
    [SerializeField]
    private HUDText m_HUDText;
    [SerializeField]
    private GameObject m_RingParent;
    [SerializeField]
    private Transform m_RingTransform;
    /// <summary>
    /// Parent of the seven-colour instance; SetSevenColor shows or hides this whole area.
    /// </summary>
    [SerializeField]
    private Transform m_SevenColorArea;
   

    /// <summary>
    /// Parent of the transform title instance, so the position set by RefreshPos_TransformTitle is
    /// local to it.
    /// </summary>
    [SerializeField]
    private Transform m_TransformContent;

    /// <summary>
    /// Wedding ring instance, or null when no ring is shown; its mesh width also pushes the
    /// transform title further left.
    /// </summary>
    private GameObject m_ringObj = null;

    /// <summary>
    /// Set through OwnPlayer. While it is null, RepleaceEffect loads no tuanhui effect and
    /// RefreshPos_Area skips unloading it. ShowSevenColor reads it without a check, so it must be
    /// set before that call.
    /// </summary>
    private PlayerBase m_OwnPlayer = null;

    [SerializeField]
    private Color32 m_NpcColor = Color.white;

    /// <summary>
    /// Created lazily by RepleaceEffect and reused for every later tuanhui load; it carries both
    /// the instance and the loaded asset name.
    /// </summary>
    private EffectElemTuanhui m_effectBase = null;

    /// <summary>
    /// Non-zero means a "t_tuan_" badge texture was requested, which UnLoadTuanhui then releases.
    /// </summary>
    private ushort m_nBadgeId = 0;
    private ushort m_nEffect = 0;
    /// <summary>
    /// Captured in Awake. RefreshPos_VIPIcon always starts from this value, so repeated refreshes
    /// do not add up offsets.
    /// </summary>
    private Vector3 m_VIPIconInitPos = Vector3.zero;
    /// <summary>
    /// Non-empty marks a ring asset that UnLoadWeddingRing must release.
    /// </summary>
    private string m_ringEffectName = string.Empty;

    private string m_SevenColorPrefabRes = "pr_sevencolor";
    private PlayerTitleSevenColor m_SevenColor;

    private List<MedalGlodIcon> m_ListMedalItem = new List<MedalGlodIcon>();

    private bool m_HasShowSevenColorEffect = false;//是否动态加载过七色

    /// <summary>
    /// Number of medal nodes handed out in the current SetMedalIcon pass, and also the index
    /// GetEmptyItemNode reuses next.
    /// </summary>
    private int m_nMedalUsePos;

    private GameObject m_TransformTitleGo;
    /// <summary>
    /// Zero means no transform title. SetClothEffectTransformTitle compares against it to skip
    /// reloading the same id.
    /// </summary>
    private uint m_TransformTitleID;
    private string m_TransformTitleRes;
    /// <summary>
    /// Width taken from the transform config; half of it is subtracted when placing the title left
    /// of the name.
    /// </summary>
    private float m_TransformTitleWidth;
    /// <summary>
    /// Multiplier currently applied on top of the particle sizes set at load.
    /// ResetTransformTitleScale divides by it to undo the previous scale.
    /// </summary>
    private float m_TransformScale = 1.0f;

    public PlayerBase OwnPlayer
    {
        get { return m_OwnPlayer; }
        set { m_OwnPlayer = value; }
    }

    public GameObject GameObject
    {
        get { return this.gameObject; }
    }

    public GameObject RoleNameAreaObject
    {
        get
        {
            return m_goRoleNameArea;
        }
    }

    void Awake()
    {
        // Runs before any refresh can move the icon, so the stored value is the prefab's own
        // position.
        m_VIPIconInitPos = m_goVIPIcon.transform.localPosition;
    }

    void Start()
    {
        // Gives the labels the shared font. The refresh methods skip all work while
        // m_NameLabel.font is null.
        m_NameLabel.font = GlobalValue.s_UIFont;
        m_DanceGroup.font = GlobalValue.s_UIFont;
        m_HUDText.font = GlobalValue.s_UIFont;       
    }

    public void EnableTitle(bool isEnable)
    {
        this.gameObject.SetActive(isEnable);
    }

    /// <summary>
    /// 设置人物名字，主角黄色显示，其他白色显示
    /// </summary>
    /// <param name="name"></param>
    /// <param name="bMain"></param>
    public void SetPlayerName(string name, bool bMain)
    {
        // Assigned here as well, so the name width can be measured even if this runs before Start.
        m_NameLabel.font = GlobalValue.s_UIFont;
        m_NameLabel.text = name;
        if (bMain)
        {
            m_NameLabel.color = Color.yellow;
        }
        else
        {
            m_NameLabel.color = Color.white;
        }
       // The ring position depends on the name width, and the transform title depends on both the
       // name and the ring. That is why the transform title is placed last.
       RefreshPos_VIPIcon();
       RefreshPos_WeddingRing();
       RefreshPos_TransformTitle();
    }


    public void SetClothEffectTransformTitle(uint transformID)
    {
        if (m_TransformTitleID != transformID)
        {
            // Clears the previous instance and its pending callback before switching ids, so
            // passing 0 only clears.
            ReleaseTransformTitle();
            m_TransformTitleID = transformID;
            if (transformID != 0)
            {
                CClothEffectTransformInfo info = TransfomrInfoMgr.GetClothEffectTransform(transformID);
                if (info != null)
                {
                    EffectLoader.LoadEffectAsync(info.TitleEffectResName, OnLoadTransformTitle);
                    // Recorded right after the request, so ReleaseTransformTitle can release it
                    // even if OnLoadTransformTitle has not run yet.
                    m_TransformTitleRes = info.TitleEffectResName;
                }
            }
        }
    }

    /// <summary>
    /// Destroys the instance and releases the asset with the same callback used to load it. It
    /// resets the scale to 1 but leaves m_TransformTitleID for the caller to set.
    /// </summary>
    void ReleaseTransformTitle()
    {
        if(m_TransformTitleGo != null)
        {
            GameObject.Destroy(m_TransformTitleGo);
        }
        m_TransformTitleGo = null;

        if(!string.IsNullOrEmpty(m_TransformTitleRes))
        {
            EffectLoader.ReleaseEffect(m_TransformTitleRes, OnLoadTransformTitle);
        }
        m_TransformTitleRes = null;

        m_TransformScale = 1;
    }

    void OnLoadTransformTitle(string assetName)
    {
        // Load callback; assetName is the resource passed to LoadEffectAsync.
        GameObject asset = EffectLoader.GetEffectSource(assetName);

        if(asset != null)
        {
            m_TransformTitleGo = GameObject.Instantiate(asset) as GameObject;
            m_TransformTitleGo.transform.parent = m_TransformContent;

            // Looks up the width using the id current when the callback fires.
            CClothEffectTransformInfo info = TransfomrInfoMgr.GetClothEffectTransform(m_TransformTitleID);
            if (info != null)
            {
                m_TransformTitleWidth = info.TitleEffectWidth;
            }          

            m_TransformTitleGo.transform.localEulerAngles = new Vector3(270, 0, 0);
            m_TransformTitleGo.transform.localScale = Vector3.one;

            CommonFunc.SetLayer(m_TransformTitleGo, GameLayer.Player_Title, true);

            // Particle start sizes are enlarged by 1.45, so a start size of 2 becomes 2.9.
            // m_TransformScale is then reset to 1, which makes the enlarged size the baseline for
            // ResetTransformTitleScale.
            ParticleSystem[] psArray = m_TransformTitleGo.GetComponentsInChildren<ParticleSystem>();
            if(psArray != null && psArray.Length > 0)
            {
                float size = 0;
                for(int i = 0; i < psArray.Length; ++i)
                {
                    size = psArray[i].startSize;
                    psArray[i].startSize = size * 1.45f;
                }
            }

            m_TransformScale = 1;
        }

        // Called even when no asset came back; RefreshPos_TransformTitle does nothing without an
        // instance.
        RefreshPos_TransformTitle();
    }

    /// <summary>
    /// Scales the particles relative to the load baseline rather than the current size. From 2.9 at
    /// scale 1, scale 0.5 gives 1.45, and a later scale 2 gives 1.45 / 0.5 * 2 = 5.8. With no
    /// instance, nothing changes, including m_TransformScale.
    /// </summary>
    public void ResetTransformTitleScale(float scale)
    {
        if(m_TransformTitleGo != null)
        {
            ParticleSystem[] psArray = m_TransformTitleGo.GetComponentsInChildren<ParticleSystem>();
            if (psArray != null && psArray.Length > 0)
            {
                float size = 0;
                for (int i = 0; i < psArray.Length; ++i)
                {
                    size = psArray[i].startSize;
                    psArray[i].startSize = size / m_TransformScale * scale;
                }
            }

            m_TransformScale = scale;
        }
    }

    /// <summary>
    /// Unlike SetPlayerName, this neither sets the font nor refreshes the VIP, ring or transform
    /// title positions; the colour comes from the serialized m_NpcColor.
    /// </summary>
    public void SetNpcName(string name)
    {
        m_NameLabel.text = name;
        m_NameLabel.color = m_NpcColor;
    }

    /// <summary>
    ///  设置舞团名称
    /// </summary>
    /// <param name="danceGroup"></param>
    /// <param name="posLev"></param>
    /// <param name="badgeid"></param>
    /// <param name="effectId"></param>
    public void SetDanceGroup(string danceGroup, byte posLev, byte badgeid, byte effectId)
    {
        // An empty name hides the dance group area, which also unloads the tuanhui effect when an
        // owner is set.
        if (!string.IsNullOrEmpty(danceGroup))
        {
            m_DanceGroup.font = GlobalValue.s_UIFont;
            m_DanceGroup.text = danceGroup;
            // Copies whatever colour the name label has at this moment, so the dance group matches
            // the name.
            m_DanceGroup.color = m_NameLabel.color;
            // ChangeDanceGroupPos checks m_DanceGroup.text, so the text has to be set first.
            ChangeDanceGroupPos(posLev);

            Vector3 posGo = Vector3.zero;
            Vector3 posWeddingRing = Vector3.zero;
            // Puts the position sprite at the right edge of the label and the tuanhui at the left
            // edge. With label x 0, printed width 100 and scale 0.01, the half width is 0.5, so
            // the sprite goes to x 0.5 and the tuanhui to x -0.5.
            Vector2 labelPrintSize = m_DanceGroup.font.CalculatePrintedSize(m_DanceGroup.text, m_DanceGroup.supportEncoding, m_DanceGroup.symbolStyle);
            posGo.x = m_DanceGroup.transform.localPosition.x + (labelPrintSize.x * m_DanceGroup.cachedTransform.localScale.x) / 2;
            posWeddingRing.x = m_DanceGroup.transform.localPosition.x - (labelPrintSize.x * m_DanceGroup.cachedTransform.localScale.x) / 2;

            m_DanceGroupPosGo.transform.localPosition = posGo;
            m_danceGroupTuanhui.transform.localPosition = posWeddingRing;

            RefreshPos_Area(true);

            // The byte arguments widen to ushort. Nothing loads unless m_danceGroupTuanhui's own
            // active flag is set.
            ChangeDanceGroupTuanhuiBadgeAndEffect(badgeid, effectId);
        }
        else
        {
            RefreshPos_Area(false);            
        }
    }

    public void StartCreateMedalIcon(Dictionary<byte, string> dicMedalIcon)
    {
        SetMedalIcon(dicMedalIcon);
    }

    public void SetMedalIcon(object dicObj)
    {
        // Throws InvalidCastException when the argument is not a Dictionary<byte, string>.
        Dictionary<byte, string> dicMedalIcon = (Dictionary<byte, string>)dicObj;
        
        // Hides and frees every pooled node and resets the use position to 0 before refilling.
        FreeEmptyMedalItemNode(0);

        m_nMedalUsePos = 0;
        int nMedalNum = 0;
        // Icon order follows MedalData.ListEquipMedalTypes, not dictionary order. Keys missing
        // from that list are never shown.
        for (int i = 0; i < MedalData.ListEquipMedalTypes.Count; i++)
        {
            byte nGloryMedalType = MedalData.ListEquipMedalTypes[i];
            if (dicMedalIcon.ContainsKey(nGloryMedalType))
            {
                MedalGlodIcon iconItem = GetEmptyItemNode();
                if(iconItem != null)
                {
                    iconItem.InitIcon(dicMedalIcon[nGloryMedalType],GameLayer.Player_Title);
                }
                nMedalNum++;
            }
        }
        Vector3 vTempPos = m_medalGrid.transform.localPosition;
        // Shifts the grid left by half of the gaps between the cells. With 3 medals and cell width
        // 0.2, x = -(3 - 1) * 0.2 / 2 = -0.2. With 0 medals, x becomes +CellWidth/2.
        float fPosX = 0 - (nMedalNum - 1) * m_medalGrid.CellWidth / 2;
        m_medalGrid.transform.localPosition = new Vector3(fPosX, vTempPos.y, vTempPos.z);
        RefreshPos_Medal();
    }

    /// <summary>
    /// Reuses the node at m_nMedalUsePos, or clones the template and adds it to both the list and
    /// the grid when the list is exhausted. The pool therefore only grows.
    /// </summary>
    MedalGlodIcon GetEmptyItemNode()
    {
        MedalGlodIcon returnObj = null;
        if(m_ListMedalItem.Count <= m_nMedalUsePos)
        {
            GameObject itemObj = (GameObject)GameObject.Instantiate(m_preMedalIcon.gameObject);
            if(itemObj != null)
            {
                returnObj = itemObj.GetComponent<MedalGlodIcon>();
                m_ListMedalItem.Add(returnObj);
                m_medalGrid.AddItemToGrid(itemObj);

                returnObj.transform.localEulerAngles = new Vector3(0, 180, 0);
            }
        }else
        {
            returnObj = m_ListMedalItem[(int)m_nMedalUsePos];
        }

        if (returnObj != null)
        {
            returnObj.gameObject.SetActive(true);
        }
        else
        {
            Debug.LogError("PlayerTitle GetEmptyItemNode, returnObj can not be null.");
        }

        // Advances even when no node was produced, so the next call moves to the following index.
        ++m_nMedalUsePos;

        return returnObj;
    }

    /// <summary>
    /// Frees and hides the nodes from nPos to the end. The use position is reset to 0 whatever nPos
    /// is.
    /// </summary>
    private void FreeEmptyMedalItemNode(int nPos)
    {
        m_nMedalUsePos = 0;
        if(nPos >= m_ListMedalItem.Count)
        {
            return;
        }

        for (int i = nPos; i < m_ListMedalItem.Count; i++)
        {
            m_ListMedalItem[i].FreeResources();
            m_ListMedalItem[i].gameObject.SetActive(false);
        }        
    }

    public void ChangeDanceGroupPos(byte position)
    {
        // Positions 0 to 4 select sprites "wt_0" to "wt_4"; any other value, or an empty dance
        // group label, hides the sprite.
        if (position >= 0 && position <= 4 && !string.IsNullOrEmpty(m_DanceGroup.text))
        {
            m_DanceGroupPosGo.SetActive(true);
            m_DanceGroupPos.spriteName = "wt_" + position.ToString();
            Vector3 v3 = GlobalFunc.SpriteScale(m_DanceGroupPos.atlas, m_DanceGroupPos.spriteName);
            m_DanceGroupPos.transform.localScale = v3;
        }
        else
        {
            m_DanceGroupPosGo.SetActive(false);
        }
    }

    /// <summary>
    /// Badge load callback. It scales the texture to 0.65 of CommonFunc's texture scale and moves
    /// the effect anchor to the badge's left edge. A badge scale x of 0.4 puts the anchor at x
    /// -0.2, with y and z kept.
    /// </summary>
    void LoadIconFinish(string strIcon)
    {
        Texture texMask = IconLoader.GetTexture(strIcon);
        if (texMask != null)
        {
            if (m_danceGroupTuanhuiBadgeSP != null)
            {
                m_danceGroupTuanhuiBadgeSP.mainTexture = texMask;
                Vector3 v3 = CommonFunc.GetTextureScale(texMask);
                v3 *= 0.65f;
                m_danceGroupTuanhuiBadgeSP.transform.localScale = v3;

                Vector3 pos = m_danceGroupTuanhuiEffectTF.localPosition;
                pos.x = -(m_danceGroupTuanhuiBadgeSP.transform.localScale.x / 2);
                m_danceGroupTuanhuiEffectTF.localPosition = pos;
            }
            else
            {
                Debug.LogError("PlayerTitle LoadIconFinish,m_danceGroupTuanhuiBadgeSP can not be null.");
            }
        }
        else
        {
            Debug.LogError("PlayerTitle LoadIconFinish,there is no Icon: " + strIcon);
        }

    }

    public void ChangeDanceGroupTuanhuiBadgeAndEffect(ushort nBadge, ushort nEffect)
    {
        // When the tuanhui object's own flag is off, the ids are not stored and nothing loads or
        // unloads.
        if (m_danceGroupTuanhui.activeSelf)
        {
            m_nBadgeId = nBadge;
            if (m_nBadgeId > 0)
            {
                // A badge id of 0 requests no texture, but the effect below is still replaced.
                IconLoader.LoadTextureAsync("t_tuan_" + nBadge.ToString(), LoadIconFinish);
            }

            m_nEffect = nEffect;
            RepleaceEffect();
        }
    }

    public void RemoveDanceGroup()
    {
        // Hides the dance group area and drops the name area back to y 0.
        RefreshPos_Area(false);
    }

   
    public void SetWeddingPlayerType(byte type, string name)
    {
        string strAddInfo = string.Empty;
        // Types 1 to 5 prefix the name with the localized "CoupleType_n" tip and a space; any
        // other type shows the bare name. The label colour is left unchanged.
        if (type > 0 && type < 6)
        {
            strAddInfo = SystemTips.GetTipsContent("CoupleType_" + type.ToString()) + " " + name;
        }
        else
        {
            strAddInfo = name;
        }

        m_NameLabel.text = strAddInfo;
      

        RefreshPos_VIPIcon();
        RefreshPos_WeddingRing();
        RefreshPos_TransformTitle();
    }

    void RefreshPos_Area(bool bShowDanceGroup)
    {
        float fPositionY = 0.0f;
        if (bShowDanceGroup)
        {
            m_goDanceGroupArea.SetActive(true);
            // Raises the name area above the dance group line. With dance group y 0.1 and y scale
            // 0.2, the name area goes to 0.1 + 0.2 + 0.05 = 0.35. Without a dance group it stays
            // at 0.
            fPositionY = m_DanceGroup.transform.localPosition.y + m_DanceGroup.transform.localScale.y + 0.05f;
        }       
        else
        {
            m_goDanceGroupArea.SetActive(false);

            if ( m_OwnPlayer != null )
            {
                UnloadEffectSync(m_effectBase);
            }
        }

        Vector3 vTempPos = m_goRoleNameArea.transform.localPosition;
        vTempPos.y = fPositionY;
        m_goRoleNameArea.transform.localPosition = vTempPos;

        // Keeps the ring on the same row as the name.
        if (m_ringObj != null)
        {
            Vector3 vTempPos2 = m_ringObj.transform.localPosition;
            vTempPos2.y = fPositionY;
            m_ringObj.transform.localPosition = vTempPos2;
        }
        RefreshPos_Medal();
    }

    void RefreshPos_VIPIcon()
    {
        if (m_NameLabel.font != null)
        {
            Vector3 vTemp = m_VIPIconInitPos;
            Vector2 printSize = m_NameLabel.font.CalculatePrintedSize(m_NameLabel.text, m_NameLabel.supportEncoding, m_NameLabel.symbolStyle);
            // Moves the VIP icon right by half the scaled name width, so it sits just past the
            // name's right edge.
            vTemp.x += (printSize.x * m_NameLabel.cachedTransform.localScale.x) / 2;
            m_goVIPIcon.transform.localPosition = vTemp;
        }
    }

    void RefreshPos_Medal()
    {
        Vector3 vTempPos = m_medalGrid.transform.localPosition;
        // The medal row always sits 0.16 above the name area.
        vTempPos.y = m_goRoleNameArea.transform.localPosition.y + 0.16f;
        m_medalGrid.transform.localPosition = vTempPos;
    }

    public void RefreshPos_TransformTitle()
    {
        if (m_NameLabel.font != null && m_TransformTitleGo != null)
        {
            Vector3 vTempPos = Vector3.zero;

            Vector2 printSize = m_NameLabel.font.CalculatePrintedSize(m_NameLabel.text, m_NameLabel.supportEncoding, m_NameLabel.symbolStyle);
            float fLabelWidth = (printSize.x * m_NameLabel.cachedTransform.localScale.x) * 0.5f;
            Vector3 rootScale = CommonFunc.GetRootScale(m_TransformTitleGo);

            // 固定的人物出了boy marching出来大就得改
            if (m_OwnPlayer != null && m_OwnPlayer.RoleAttr != null && m_OwnPlayer.RoleAttr.IsBoy)
            {
                rootScale *= 1.058f;
            }

            // x = -(half name width × root scale x) - half title width - ring width × root scale x
            // - 10. With half width 0.5, root scale 1, title width 4 and no ring, x = -0.5 - 2 -
            // 10 = -12.5. y and z stay 0.
            vTempPos.x -= fLabelWidth * rootScale.x;
            vTempPos.x -= m_TransformTitleWidth * 0.5f;

            if (m_ringObj != null)
            {
                vTempPos.x -= CommonFunc.GetMeshFilterWidth(m_ringObj.GetComponent<MeshFilter>()) * rootScale.x;
            }
            vTempPos.x -= 10;

            m_TransformTitleGo.transform.localPosition = vTempPos;
        }
    }

    public void EnableMedalIcons(bool isEnable)
    {
        if (m_medalGrid != null)
        {
            m_medalGrid.gameObject.SetActive(isEnable);
        }
        else
        {
            Debug.LogError("PlayerTitle EnableMedalIcons,m_medalGrid can not be null.");
        }
    }

    public void SetVIPIcon(bool bValid,ushort nLevel)
    {
        // The sprite is updated only when valid; when invalid, the icon is just hidden.
        m_goVIPIcon.SetActive(bValid);
        if(bValid)
        {
            m_spriteVIP.spriteName = VIPData.GetVIPSpriteName(bValid, nLevel);
            Vector3 v3 = GlobalFunc.SpriteScale(m_spriteVIP.atlas, m_spriteVIP.spriteName);
            m_spriteVIP.transform.localScale = v3;
        }
    }

    public void AddExpEffect(int exp)
    {
        if (m_HUDText != null)
        {
            string str = "+" + exp + "exp";
            // Places the floating green "+N exp" text one name-label height above the name area.
            float fPositionY = m_goRoleNameArea.transform.localPosition.y + m_NameLabel.transform.localScale.y;
            Vector3 vTempPos = m_HUDText.transform.localPosition;
            vTempPos.y = fPositionY;
            m_HUDText.transform.localPosition = vTempPos;
            m_HUDText.Add(str, Color.green, 0f);
        }
    }

    void RepleaceEffect()
    {
        if ( m_OwnPlayer != null )
        {
            if (m_effectBase == null)
            {
                m_effectBase = new EffectElemTuanhui();
            }

            // Records the anchor and its world position before the coroutine starts, because
            // _LoadEffectAsync parents the instance under tf.
            m_effectBase.tf = m_danceGroupTuanhuiEffectTF;
            m_effectBase.Pos = m_effectBase.tf.position;

            StartCoroutine(LoadEffectPartAsyn(m_effectBase, m_nEffect, false));
        }
    }

    public IEnumerator LoadEffectPartAsyn(EffectBase effectBase, ushort nEffectId, bool bShowLoading)
    {
        if( bShowLoading )
        {
            LoadingMgr.ShowLoading( true );
        }
        //unload
        UnloadEffectSync( effectBase );

        CTuanhuiEffectInfo effectInfo = EffectInfoMgr.GetTuanhuiEffectInfoById( nEffectId );
        //load
        if (effectInfo != null && !effectBase.EffectName.Equals(effectInfo.m_name))
        {
           effectBase.EffectName = effectInfo.m_name;
            
            IEnumerator itor = _LoadEffectAsync(effectBase);
            // Steps the inner loader one step per frame, so this coroutine finishes when the load
            // does.
            while (itor.MoveNext())
            {
                yield return null;
            }

        }

        if( bShowLoading )
        {
            LoadingMgr.ShowLoading( false );
        }
    }

    /// <summary>
    /// Casts effectBase to EffectElemTuanhui for its anchor, so it works only with that type. The
    /// instance is placed at the anchor's origin with unit scale.
    /// </summary>
    IEnumerator _LoadEffectAsync(EffectBase effectBase)
    {
		if( !string.IsNullOrEmpty(effectBase.EffectName) )
		{
			IEnumerator itor = EffectLoader.LoadEffectSync(effectBase.EffectName);

			while (itor.MoveNext())
			{
				yield return null;
			}

			GameObject effectAsset = EffectLoader.GetEffectSource(effectBase.EffectName);
			if (effectAsset != null)
			{
                effectBase.EffectMain = GameObject.Instantiate(effectAsset) as GameObject;
                effectBase.EffectMain.transform.parent = ((EffectElemTuanhui)effectBase).tf;
                effectBase.EffectMain.transform.localPosition = Vector3.zero;
                effectBase.EffectMain.transform.localScale = Vector3.one;

                Vector3 scale = m_danceGroupTuanhuiEffectTF.localScale;
                // The first read of the anchor scale is overwritten; the anchor ends up with
                // CommonFunc.GetRootScale's result.
                scale = CommonFunc.GetRootScale(m_danceGroupTuanhuiEffectTF.gameObject);
                m_danceGroupTuanhuiEffectTF.localScale = scale;
                
                CommonFunc.SetLayer(effectBase.EffectMain, GameLayer.Player_Title, true);
			}
		}
    }

    /// <summary>
    /// Accepts null. It destroys the instance, releases the asset with no callback and clears the
    /// name, but only when both a name and an instance exist.
    /// </summary>
    public void UnloadEffectSync(EffectBase effectBase)
    {
        if( null != effectBase && !string.IsNullOrEmpty(effectBase.EffectName) )
        {
            GameObject effectObject = effectBase.EffectMain;
            if (effectObject != null)
            {
                effectBase.EffectMain = null;
				Destroy( effectObject );

                EffectLoader.ReleaseEffect(effectBase.EffectName, null);
                effectBase.EffectName = string.Empty;
            }
        }
    }

    public void UnloadPlayerTitleEffect()
    {
        // Releases the ring, tuanhui, medals and transform title in that order; each step skips
        // what was never loaded.
        UnLoadWeddingRing();
        UnLoadTuanhui();
        UnloadMedal();
        ReleaseTransformTitle();
    }

    void UnLoadTuanhui()
    {
        UnloadEffectSync(m_effectBase);

        if (m_nBadgeId > 0)
        {
            IconLoader.ReleaseTexture("t_tuan_" + m_nBadgeId.ToString(), LoadIconFinish);
            m_nBadgeId = 0;
        }
    }

    /// <summary>
    /// Frees every node first and then destroys each node's GameObject.
    /// </summary>
    void UnloadMedal()
    {
        FreeEmptyMedalItemNode(0);
        for (int i = 0; i < m_ListMedalItem.Count; i++)
        {
            GameObject.DestroyObject(m_ListMedalItem[i].gameObject);
        }
    }

    void UnLoadWeddingRing()
    {
        if (!string.IsNullOrEmpty(m_ringEffectName))
        {
            if (m_ringObj != null)
            {
                // Detaching first takes the ring out of the hierarchy right away, since Destroy
                // completes only at the end of the frame.
                m_ringObj.transform.parent = null;
                GameObject tempObj = m_ringObj;
                m_ringObj = null;
                GameObject.Destroy(tempObj);
            }
            
            EffectLoader.ReleaseEffect(m_ringEffectName, null);
            m_RingParent.SetActive(false);
            m_ringEffectName = string.Empty;
        }
        // Runs whether or not a ring was loaded, so the transform title moves back toward the name
        // once the ring is gone.
        RefreshPos_TransformTitle();
    }

    public IEnumerator LoadWeddingRingAsync(uint weddingRingID)
    {
        // For a uint, this is true only for 0.
        if (weddingRingID <= 0)
		{
            UnLoadWeddingRing();
        }
        else
        {
            UnLoadWeddingRing();

            // The ring parent is shown even if no config exists for this id.
            m_RingParent.SetActive(true);
            CWeddingRingEffectInfo effectInfo = EffectInfoMgr.GetWeddingRingEffectInfoByItemId(weddingRingID);
            if (effectInfo != null)
            {
                m_ringEffectName = effectInfo.m_RingEffectName;

                IEnumerator itor = EffectLoader.LoadEffectSync(m_ringEffectName);
                while (itor.MoveNext())
                {
                    yield return null;
                }


                GameObject effectAsset = EffectLoader.GetEffectSource(m_ringEffectName);

                if (effectAsset != null)
                {
                    m_ringObj = GameObject.Instantiate(effectAsset) as GameObject;
                    // Reads the prefab's own scale before parenting. Each direct child that
                    // contains particle systems then gets the root scale multiplied by it,
                    // component by component.
                    Vector3 ringLocalScale = m_ringObj.transform.localScale;
                    m_ringObj.transform.parent = m_RingTransform;
                    int nChildNum = m_ringObj.transform.childCount;
                    for (int i = 0; i < nChildNum; i++)
                    {
                        Transform tChild = m_ringObj.transform.GetChild(i);
                        if (null != tChild && tChild.GetComponentsInChildren<ParticleSystem>().Length > 0)
                        {
                            tChild.localScale = Vector3.Scale(CommonFunc.GetRootScale(tChild.gameObject), ringLocalScale);
                        }
                    }
                   RefreshPos_WeddingRing();
                    CommonFunc.SetLayer(m_ringObj, GameLayer.Player_Title, true);
                }

            }
        }
    }

    void RefreshPos_WeddingRing()
    {
        if (m_NameLabel.font != null && m_ringObj != null)
        {

            float fRingWidth = CommonFunc.GetMeshFilterWidth(m_ringObj.GetComponent<MeshFilter>());

            Vector3 vRingPos = Vector3.zero;
            vRingPos.y = m_goRoleNameArea.transform.localPosition.y;         

          
            Vector2 printSize = m_NameLabel.font.CalculatePrintedSize(m_NameLabel.text, m_NameLabel.supportEncoding, m_NameLabel.symbolStyle);
            // Puts the ring left of the name: x = -(half name width + half ring width + 0.03).
            // With half name width 0.5 and ring width 0.2, x = -0.63.
            vRingPos.x -= (printSize.x * m_NameLabel.cachedTransform.localScale.x) / 2 + fRingWidth / 2 + 0.03f;

            m_ringObj.transform.localPosition = vRingPos;
        }

        // Always refreshes the transform title, because its offset includes the ring width.
        RefreshPos_TransformTitle();
    }

    public void ShowSevenColor(uint suitID)
    {
        ushort[] process = new ushort[7];
        // Does nothing when the owner has no RoleItem.
        if(m_OwnPlayer.RoleItem!=null)
        {
            ClothEffectSevenColorProgress progress = m_OwnPlayer.RoleItem.GetClothEffectSevenColorProgress(suitID);
            bool bShow = false;
            if (progress != null)
            {
                for (int i = 0; i < process.Length; i++)
                {
                    // Reads progress for types 1 to 7 into slots 0 to 6. Any value of exactly 100
                    // turns the display on.
                    process[i] = progress.GetProgress((ClothEffectSevenColorType)(byte)(i + 1));
                    if (process[i] == 100)
                    {
                        bShow = true;
                    }
                }
            }
            if (bShow)
            {
                // Started by name with the array as its single argument, so
                // StopCoroutine("LoadSevenColor") can stop it.
                StartCoroutine("LoadSevenColor", process);
            }
            else
            {
                // Stops any pending load, destroys the instance, releases the prefab and clears
                // the flag, so a later show loads again.
                StopCoroutine("LoadSevenColor");
                if (null != m_SevenColor)
                {
                    GameObject.Destroy(m_SevenColor.gameObject);
                    m_SevenColor = null;
                    PrefabLoader.ReleasePrefab(m_SevenColorPrefabRes);
                }
                m_HasShowSevenColorEffect = false;
            }
        }
    }

    IEnumerator LoadSevenColor(object obj)
    {
        ushort[] process = obj as ushort[];
        // The flag is set before the load begins. Runs after the first one skip loading and only
        // pass the new progress to Show.
        if (!m_HasShowSevenColorEffect)
        {
            m_HasShowSevenColorEffect = true;
            if (null == m_SevenColor)
            {
                IEnumerator itor = PrefabLoader.LoadPrefabSync(m_SevenColorPrefabRes, false);
                while (itor.MoveNext())
                {
                    yield return null;
                }
                Object o = PrefabLoader.GetPrefab(m_SevenColorPrefabRes);
                if (o != null)
                {
                    GameObject sevenColor = GameObject.Instantiate(o) as GameObject;
                    sevenColor.transform.parent = m_SevenColorArea;
                    sevenColor.transform.localScale = Vector3.one;
                    sevenColor.transform.localPosition = Vector3.zero;
                    m_SevenColor = sevenColor.GetComponent<PlayerTitleSevenColor>();
                }

            }
        }
        if (null != m_SevenColor)
        {
            m_SevenColor.Show(process);
        }
    }

    public void SetSevenColor(bool show)
    {
        // Only toggles visibility; the instance and the loaded prefab are kept.
        m_SevenColorArea.gameObject.SetActive(show);
    }
}
