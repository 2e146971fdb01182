/*
 * Renders one chat message row: a horn icon and text color per channel, a VIP marker and particle,
 * a voice-play button and an optional transform-title effect loaded asynchronously. InitData is
 * the entry point for each message: it stores line count, font size, camera and panel first, then
 * applies the channel layout through the CurChatInfo setter, then resets VIP, voice and title
 * state. The row keeps the camera, panel and clip height so that the title effect, which arrives
 * later through an EffectLoader callback, can be scaled and clipped the same way. Voice clicks go
 * to ChatUI_Ctrl.Singletion, which calls StartPlayVoice and EndVoice back on the row.
 */
using UnityEngine;
using System.Collections.Generic;
using PrideLor.Client.Logic.Chat;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Network.Friend;
using PrideLor.Client.Network.VIP;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.VIP;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Transform;
using PrideLor.Client.Loader;

public class ChatUI_ContentItem : MonoBehaviour
{
    [SerializeField]
    private UILabel contentLabel;
    [SerializeField]
    private UISprite contentSprite;
    [SerializeField]
    private UISprite vipSprite;
    [SerializeField]
    private Transform m_TransformTitleContent;
    [HideInInspector]
    public List<UISprite> m_ItemSprites = new List<UISprite>();
    [HideInInspector]
    public FriendUI_OptionList m_FriendOptionList;
    [HideInInspector]
    public int m_OccupyCount;
    [HideInInspector]
    public List<string> m_LineContents = null;
    [SerializeField]
    private GameObject m_PrefabVIPParticle = null;
    [SerializeField]
    private ParticleShowAreaControl m_PsShowControl = null;
    [SerializeField]
    private UISprite m_VoiceBg;
    [SerializeField]
    private GameObject m_Voice = null;
	[SerializeField]
	private GameObject m_VoiceSprite = null;
	[SerializeField]
	private GameObject m_VocieAnimation = null;
    [SerializeField]
    private UISprite m_HornContentSprite = null;
    [SerializeField]
    private UISprite m_HornContent_TL = null;
    [SerializeField]
    private UISprite m_HornContent_BR = null;
    /// <summary>
    /// Font size in pixels; it drives the horn icon offsets and the title particle scale, where 24
    /// is treated as the unscaled size.
    /// </summary>
    private int m_FontScale;
    /// <summary>
    /// Vertical clip range last passed to SetParticleShowArea, kept so the late-loading title
    /// effect can be clipped with the same value.
    /// </summary>
    private float m_StartY;
    private UIPanel m_Panel;
    private Camera m_Cam;
    private ChatInfo m_CurChatInfo;
    public ChatInfo CurChatInfo
    {
        get
        {
            return m_CurChatInfo;
        }
        // The setter dereferences value.Channel, so it needs a non-null ChatInfo, and for horn
        // channels m_LineContents and m_FontScale must already be set, which is why InitData
        // assigns them first.
        set
        {
            m_CurChatInfo = value;
            switch (m_CurChatInfo.Channel)
            {
                case ChatChannelType.BIG_HORN:
                    {
                        contentSprite.enabled = true;
                        contentSprite.spriteName = "dalaba";
                        Vector3 contentSpritePos = contentSprite.transform.localPosition;
                        contentSpritePos.x = ChatParam.BigHornScale.x;
                        // Centers the icon on the text block; the line count times font size is
                        // halved with integer division. Example: 3 lines at font 25 gives 75/2 =
                        // 37, plus 2, minus half the icon height.
                        contentSpritePos.y = 2 + m_LineContents.Count * m_FontScale / 2 - ChatParam.BigHornScale.y / 2F;
                        contentSprite.transform.localPosition = contentSpritePos;

                        contentSprite.transform.localScale = new Vector3(ChatParam.BigHornScale.x, ChatParam.BigHornScale.y, 1);
                        Vector3 contentLabelPos = contentLabel.transform.localPosition;
                        contentLabelPos.x = ChatParam.BigHornScale.x;
                        contentLabel.transform.localPosition = contentLabelPos;
                        contentLabel.color = GetColorHelp(88, 199, 255);
                        break;
                    }
                case ChatChannelType.SMALL_HORN:
                    {
                        contentSprite.enabled = true;
                        contentSprite.spriteName = "xiaolaba";
                        Vector3 contentSpritePos = contentSprite.transform.localPosition;
                        // The small horn sits at two-thirds of the big horn width, while both horn
                        // cases put the label at the big horn width, so horn text starts at the
                        // same x.
                        contentSpritePos.x = ChatParam.BigHornScale.x * 2 / 3;
                        contentSpritePos.y = m_LineContents.Count * m_FontScale / 2 - ChatParam.SmallHornScale.y / 2F - 1;
                        contentSprite.transform.localPosition = contentSpritePos;

                        contentSprite.transform.localScale = new Vector3(ChatParam.SmallHornScale.x, ChatParam.SmallHornScale.y, 1);
                        Vector3 contentLabelPos = contentLabel.transform.localPosition;
                        contentLabelPos.x = ChatParam.BigHornScale.x;
                        contentLabel.transform.localPosition = contentLabelPos;
                        contentLabel.color = GetColorHelp(255, 182, 46);
                        break;
                    }
                case ChatChannelType.SYSTEM_NOTIFY:
                    {
                        contentSprite.enabled = false;
                        contentSprite.transform.localPosition = Vector3.zero;
                        contentLabel.effectStyle = UILabel.Effect.None;
                        Vector3 contentLabelPos = contentLabel.transform.localPosition;
                        contentLabelPos.x = (int)(0);
                        contentLabelPos.y = 0;
                        contentLabel.transform.localPosition = contentLabelPos;
                        contentLabel.color = GetColorHelp(98, 255, 0);
                        break;
                    }
                // Non-horn channels hide the icon and reset the label to the origin; a channel not
                // handled by SetChatChannelContColor keeps whatever color the label already had.
                default:
                    {
                        contentSprite.enabled = false;
                        contentSprite.transform.localPosition = Vector3.zero;
                        contentLabel.effectStyle = UILabel.Effect.None;
                        Vector3 contentLabelPos = contentLabel.transform.localPosition;
                        contentLabelPos.x = (int)(0);
                        contentLabelPos.y = 0;
                        contentLabel.transform.localPosition = contentLabelPos;
                        SetChatChannelContColor(contentLabel, m_CurChatInfo.Channel);

                        if (m_CurChatInfo.Channel == ChatChannelType.WORLD)
                        {
                            // World chat overrides the fixed world color with the sender's chosen
                            // text color.
                            contentLabel.color = CommonFunc.GetColor(m_CurChatInfo.TxtColor);
                        }

                        break;
                    }
            }
        }
    }

    private bool m_AutoStop = true;
    public bool AutoStop
    {
        get
        {
            return m_AutoStop;
        }
    }
    public UILabel ContentLabel
    {
        get
        {
            return contentLabel;
        }
    }

    public UISprite VIPSprite
    {
        get
        {
            return vipSprite;
        }
    }

    public UISprite VoiceBg
    {
        get 
        {
            return m_VoiceBg;
        }
    }
    
    public GameObject VoiceSprite
    {
        get
        {
            return m_VoiceSprite;
        }
    }

    public GameObject VocieAnimation
    {
        get
        {
            return m_VocieAnimation;
        }
    }

    public UISprite HornSprite
    {
        get 
        {
            return contentSprite;
        }
    }

    public UISprite HornContentSprite
    {
        get
        {
            return m_HornContentSprite;
        }
    }
    public UISprite HornContent_TL
    {
        get
        {
            return m_HornContent_TL;
        }
    }
    public UISprite HornContent_BR
    {
        get
        {
            return m_HornContent_BR;
        }
    }
    public GameObject VoiceGroup
    {
        get 
        {
            return m_Voice;
        }
    }
    private string m_VoiceUrl = string.Empty;
    public string VoiceUrl
    {
        get 
        {
            return m_VoiceUrl;
        }
    }
    // Use this for initialization
    void Start()
    {
        GlobalFunc.SetFont(gameObject);
    }

    /// <summary>
    /// InitData's InitVoice clears m_VoiceUrl, so this must run after InitData or the URL is lost.
    /// The seconds argument is not stored.
    /// </summary>
    public void SetVoiceInfo(string url, int seconds, bool needCollider)
    {
        m_VoiceUrl = url;
        m_VoiceBg.collider.enabled = needCollider;
    }

    /// <summary>
    /// Order matters: the channel layout reads m_LineContents and m_FontScale, InitVoice reads the
    /// new info, and LoadTransformTitle's callback later uses m_Cam and m_Panel. StopPlayVoice
    /// clears the auto-stop flag left by a previous message.
    /// </summary>
    public void InitData(ChatInfo info, List<string> lineContents, int fontScale, Camera cam, UIPanel panel)
    {
        contentLabel.effectStyle = UILabel.Effect.None;
        StopPlayVoice();
        m_FontScale = fontScale;
        m_LineContents = lineContents;
        CurChatInfo = info;
        m_Panel = panel;
        m_Cam = cam;
        InitVIP();
        InitVoice();
        LoadTransformTitle();
    }

    /// <summary>
    /// Opens the friend option menu for the other party in the message; corps messages, and
    /// messages where no other party's name can be found, open nothing.
    /// </summary>
    private void OnChatShowItemClickEvent()
    {
        if (m_FriendOptionList != null && m_CurChatInfo != null)
        {
            if (m_CurChatInfo.Channel == ChatChannelType.CORPS)
            {
                return;
            }

            uint freindRoleId = 0;
            string freindRoleName = string.Empty;

            uint recId = m_CurChatInfo.RecRoleId;
            if (recId != 0 && !CommonLogicData.IsMainPlayer(recId))
            {
                freindRoleId = recId;
                freindRoleName = m_CurChatInfo.RecRoleName;
            }

            // The sender check runs second and has no zero test, so a sender other than the main
            // player always wins. Example: another player's message to the main player picks the
            // sender, and the main player's message to X picks X as the receiver.
            uint sendId = m_CurChatInfo.SendRoleId;
            if (!CommonLogicData.IsMainPlayer(sendId))
            {
                freindRoleId = sendId;
                freindRoleName = m_CurChatInfo.SendRoleName;
            }

            if (string.IsNullOrEmpty(freindRoleName))
            {
                return;
            }

            //开始构建聊天传播过来的FriendInfo
            FriendInfo info = new FriendInfo();
            info.m_nRoleID = freindRoleId;
            info.m_strRoleName = freindRoleName;
            info.m_nSex = m_CurChatInfo.ClickSex;
            info.m_bIsVIP = m_CurChatInfo.m_bIsVIP;
            info.m_nVIPLevel = m_CurChatInfo.m_nVIPLevel;

            m_FriendOptionList.m_CurSelFriend = info;
            m_FriendOptionList.m_CurSelFriendType = FriendType.ChatContent;
            m_FriendOptionList.Show(new[] { OptionType.Scan, OptionType.Private, OptionType.Add, OptionType.Forbid }, transform);
        }
    }

	/// <summary>
	/// Sets fixed colors only for corps, private and world; any other channel leaves pLabel.color
	/// unchanged.
	/// </summary>
	private void SetChatChannelContColor(UILabel pLabel, byte nChannelID)
	{
		if (nChannelID == ChatChannelType.CORPS)
		{
            Color c = new Color(0.7255f, 0.07843f, 0.38431f, 1);

            pLabel.color = c;
		}
		if (nChannelID == ChatChannelType.PRIVATE)
		{
            Color c = new Color(0.88235f, 0.3451f, 0.98f, 1);
			pLabel.color = c;
			//私聊文字颜色设置为e158fa
		}
		if (nChannelID == ChatChannelType.WORLD)
		{
            Color c = new Color(0.9686f, 0.9686f, 0.9686f, 1);
			pLabel.color = c;
			//世界聊天文字颜色设置为f7f7f7
        }
	}
    /// <summary>
    /// Converts 0–255 components to Unity's 0–1 range with alpha 1. Example: 255 becomes 1.0 and 88
    /// becomes about 0.345.
    /// </summary>
    private Color GetColorHelp(float r, float g, float b)
    {
        float rf = r / (float)255;
        float gf = g / (float)255;
        float bf = b / (float)255;

        return new Color(rf, gf, bf, 1);
    }

    public void DisableAll()
    {
        int count = m_ItemSprites.Count;
        for (int i = 0; i < count; i++)
        {
            m_ItemSprites[i].gameObject.SetActive(false);
        }
        m_OccupyCount = 0;
    }

    /// <summary>
    /// Hides the VIP marker and particle without destroying the particle, so SetVIPParticle reuses
    /// the same instance on later messages.
    /// </summary>
    public void InitVIP()
    {
        vipSprite.gameObject.SetActive(false);

        if (m_VIPParticle != null)
        {
            m_VIPParticle.SetActive(false);
        }
    }

    //vip粒子
    private GameObject m_VIPParticle = null;
    /// <summary>
    /// Assigning transform.parent in Unity keeps the world transform, so the prefab's local
    /// position and rotation are copied again to place the effect relative to this row.
    /// </summary>
    private void CreateVIPParticle()
    {
        m_VIPParticle = (GameObject)GameObject.Instantiate(m_PrefabVIPParticle);
        m_VIPParticle.transform.parent = gameObject.transform;
        m_VIPParticle.transform.localPosition = m_PrefabVIPParticle.transform.localPosition;
        m_VIPParticle.transform.localRotation = m_PrefabVIPParticle.transform.localRotation;
    }
    //设置vip featured
    public void SetVIPParticle(ushort nVIPLevel)
    {
        if (nVIPLevel <= 0 &&
            nVIPLevel > VIPData.Instance.VIPMaxLevel)
        {
            return;
        }


        // The VIP particle is shown only for horn messages, and only when that level's privilege
        // info has the speaker font effect set.
        if (CurChatInfo.Channel == ChatChannelType.SMALL_HORN ||
            CurChatInfo.Channel == ChatChannelType.BIG_HORN)
        {
            //来源于喇叭文字特效,需要特效回调
            CVIPPrivilegeInfo info = VIPData.Instance.GetVIPPrivilegeInfoByLevel(nVIPLevel);
            if (info == null)
            {
                return;
            }
            if (info.m_bSpeakerFontEffe)
            {
                if (m_VIPParticle == null)
                {
                    CreateVIPParticle();
                }

                Vector3 rootScale = Vector3.one;
                rootScale = CommonFunc.GetRootScale(m_VIPParticle);
                // Stretches the effect vertically over every line. Example: a root y scale of 1
                // with 3 lines becomes 3.
                rootScale.y = rootScale.y * m_LineContents.Count;
                m_VIPParticle.transform.localScale = rootScale;
                m_VIPParticle.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Without a ParticleShowAreaControl nothing happens, and m_StartY is not updated either.
    /// </summary>
    public void SetParticleShowArea(Camera cam, UIPanel panel, float rangeY)
    {
        if (m_PsShowControl != null)
        {
            m_StartY = rangeY;

            m_PsShowControl.CheckParticleShowArea(cam, panel, rangeY);
        }
    }

    /// <summary>
    /// Playback is decided by the chat controller, which receives this row; if the controller does
    /// not exist the click does nothing.
    /// </summary>
    private void OnVoicePlayClick()
    {
        if (ChatUI_Ctrl.Singletion != null)
        {
            ChatUI_Ctrl.Singletion.PlayVoice(this);
        }
    }

    /// <summary>
    /// Swaps the static voice icon for the animated one and marks the row for auto-stop, which
    /// callers read through AutoStop.
    /// </summary>
    public void StartPlayVoice()
    {
        PlayVoiceAnimation();
        m_AutoStop = true;
    }

    private void PlayVoiceAnimation()
    {
        m_VoiceSprite.SetActive(false);
        m_VocieAnimation.SetActive(true);
    }

    /// <summary>
    /// Only clears the auto-stop flag; the animation keeps running until EndVoice is called.
    /// </summary>
    public void StopPlayVoice()
    {
        m_AutoStop = false;
    }

    /// <summary>
    /// Resets the animation only when the finished clip's URL matches this row's, so other rows'
    /// clips leave this one alone.
    /// </summary>
    public void EndVoice(string url)
    {
        if (url.Equals(m_VoiceUrl))
        {
            EndVoiceAnimation();
        }
    }

    public void EndVoice()
    {
        EndVoiceAnimation();
    }

    private void EndVoiceAnimation()
    {
        m_VocieAnimation.SetActive(false);
        m_VoiceSprite.SetActive(true);
    }

    /// <summary>
    /// Every message starts with no URL and the static icon showing; the voice group is visible
    /// only for voice messages.
    /// </summary>
    private void InitVoice()
    {
        m_VoiceUrl = string.Empty;

        if (m_CurChatInfo.m_nIsVoice)
        {
        	m_Voice.SetActive(true);
        }
        else
        {
        	m_Voice.SetActive(false);
        }
        m_VocieAnimation.SetActive(false);
        m_VoiceSprite.SetActive(true);
    }

    private GameObject m_TransformTitle;
    private uint m_TransformTitleID;
    private string m_TransformTitleRes;
    /// <summary>
    /// The transform ID is recorded before the zero check, so a message without a title still
    /// releases the previous effect and a later message with the same ID reuses the current one
    /// without reloading.
    /// </summary>
    private void LoadTransformTitle()
    {
        if (CurChatInfo == null) //空
        {
            return;
        }

        if (m_TransformTitleID == CurChatInfo.m_ClothEffectTransformID) //相同
        {
            return;
        }

        ReleaseTransformTitle();

        m_TransformTitleID = CurChatInfo.m_ClothEffectTransformID; //变身id

        if (CurChatInfo.m_ClothEffectTransformID == 0)
        {
            return;
        }
        CClothEffectTransformInfo info = TransfomrInfoMgr.GetClothEffectTransform(CurChatInfo.m_ClothEffectTransformID);
        if (info == null) //空
        {
            return;
        }

        string uiRes = info.TitleEffectUIResName;

        m_TransformTitleRes = uiRes;
        // Loading is asynchronous; OnLoadTransformTitle runs later, and the resource name is kept
        // so ReleaseTransformTitle can cancel or release it.
        EffectLoader.LoadEffectAsync(uiRes, OnLoadTransformTitle);
    }

    /// <summary>
    /// Instantiates the loaded effect under the title container at identity local transform and
    /// moves it to the UI layer recursively. Rescaling and clipping then use the stored camera,
    /// panel and m_StartY, even when the source was not found.
    /// </summary>
    private void OnLoadTransformTitle(string assetName)
    {
        GameObject source = EffectLoader.GetEffectSource(assetName);
        if (source != null)
        {
            m_TransformTitle = GameObject.Instantiate(source) as GameObject;
            m_TransformTitle.transform.parent = m_TransformTitleContent; 
            m_TransformTitle.transform.localScale = Vector3.one;
            m_TransformTitle.transform.rotation = Quaternion.identity;
            m_TransformTitle.transform.localPosition = Vector3.zero;
            CommonFunc.SetLayer(m_TransformTitle, GameLayer.UI, true, GameLayer.NONE);
        }

        ResetTransformTitleScale();
        SetParticleShowArea(m_Cam, m_Panel, m_StartY);
    }

    /// <summary>
    /// Multiplies each particle system's start size by the font size over 24, including inactive
    /// children. Example: font 30 turns a start size of 2 into 2.5, and font 24 leaves it
    /// unchanged.
    /// </summary>
    public void ResetTransformTitleScale()
    {
        if (m_TransformTitle != null)
        {
            ParticleSystem[] pss = m_TransformTitle.GetComponentsInChildren<ParticleSystem>(true);
            if (pss != null && pss.Length > 0)
            {
                float originalStartSize = 0;
                for (int i = 0; i < pss.Length; i++)
                {
                    originalStartSize = pss[i].startSize;
                    pss[i].startSize = (originalStartSize * m_FontScale) / 24;
                }
            }
        }
    }

    /// <summary>
    /// The release passes the same callback used for loading, and both fields are cleared so a
    /// repeated call does nothing extra.
    /// </summary>
    private void ReleaseTransformTitle()
    {
        if (m_TransformTitle != null)
        {
            GameObject.Destroy(m_TransformTitle);
        }
        if (!string.IsNullOrEmpty(m_TransformTitleRes))
        {
            EffectLoader.ReleaseEffect(m_TransformTitleRes, OnLoadTransformTitle);
        }
        m_TransformTitle = null;
        m_TransformTitleRes = null;
    }

    /// <summary>
    /// Returns the container the title effect is placed under, not the effect instance.
    /// </summary>
    public GameObject TransfromTitle
    {
        get { return m_TransformTitleContent.gameObject; }
    }
}
