/*
 * Builds and lays out a scrolling list of chat message rows, drawing the rows from a pool of
 * ChatUI_ContentItem objects. Each public Refresh*List method picks a chat list from ChatData and
 * fixed layout numbers, then hands them to RefreshList. RefreshList trims the list to the newest
 * 20 messages and returns every row to the pool. For each message it has ParseText wrap the text
 * into lines and record where the inline motion, VIP, voice and title markers fall. It then fills
 * the row's label, collider, sprites, horn background and voice widget, and HandleUsedItems stacks
 * the rows starting from the newest. The field m_ContentLength is shared state: ParseText writes
 * it, and RefreshList reads it right away to size the horn background.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic.Chat;
using PrideLor.Client.Data;
using PrideLor.Client.Logic.VIP;
using PrideLor.Client.Data.Chat;
using PrideLor.Client.Data.GeneEffect;
using PrideLor.Client.Data.Transform;

/// <summary>
/// 滚屏容器结构
///     管理所有消息   收集消息、删除消息、聊天消息的着色、排班、管理所有的消息元，比如超链接的解析、点击。
///     根据panel的尺寸滚动整个消息

/// </summary>
public class ChatUI_ScreenList : MonoBehaviour 
{
    /// <summary>
    /// Holds the result of ParseText: the wrapped display lines plus one record per recognised
    /// marker. In each record, LineNum is the zero-based index of the wrapped line and LineWidth is
    /// the scaled width of the text that comes before the marker on that line.
    /// </summary>
    private class ChatItemContent
    {
        public List<string> ListContent = new List<string>();            //这个item的所有内容
        public List<ChatItemMotion> ListMotion = new List<ChatItemMotion>();
        public List<ChatItemVIP> ListVip = new List<ChatItemVIP>();
        public List<ChatItemVoice> ListVoice = new List<ChatItemVoice>();
        public List<ChatItemTransformTitle> ListTransformTitle = new List<ChatItemTransformTitle>();

        public void AddContent(string content)
        {
            ListContent.Add(content);
        }
        public void AddMotion(short motionID, int lineNum, float lineWidth)
        {
            ListMotion.Add(new ChatItemMotion(motionID, lineNum, lineWidth));
        }
        public void AddVIP(ushort vipLevel, int lineNum, float lineWidth)
        {
            ListVip.Add(new ChatItemVIP(vipLevel, lineNum, lineWidth));
        }
        public void AddVoice(ushort voice, int lineNum, float lineWidth, string seconds, string voiceUrl)
        {
            ListVoice.Add(new ChatItemVoice(voice, lineNum, lineWidth, seconds, voiceUrl));
        }
        public void AddTransformTitle(uint width, int lineNum, float lineWidth)
        {
            ListTransformTitle.Add(new ChatItemTransformTitle(width, lineNum, lineWidth));
        }
    }
    /// <summary>
    /// Records where a motion icon goes, so AddMotion can place a sprite over the filler text that
    /// ParseText left for it.
    /// </summary>
    private class ChatItemMotion                                                                    //一个motion的信息
    {
        public short MotionID;
        public int LineNum;
        public float LineWidth;

        public ChatItemMotion(short motionID, int lineNum, float lineWidth)
        {
            MotionID = motionID;
            LineNum = lineNum;
            LineWidth = lineWidth;
        }
    }
    /// <summary>
    /// Records where the VIP badge goes. VIPLevel holds the parsed number after the 12345 offset
    /// has been taken off, and ParseText has already checked it against VIPMaxLevel.
    /// </summary>
    private class ChatItemVIP
    {
        public ushort VIPLevel;
        public int LineNum;
        public float LineWidth;

        public ChatItemVIP(ushort vipLevel, int lineNum, float lineWidth)
        {
            VIPLevel = vipLevel;
            LineNum = lineNum;
            LineWidth = lineWidth;
        }
    }
    /// <summary>
    /// Voice holds the number parsed between the '@' signs. Seconds stays a string and is parsed
    /// again in AddVoice, to size the background and to pass to SetVoiceInfo.
    /// </summary>
    private class ChatItemVoice
    {
        public ushort Voice;
        public int LineNum;
        public float LineWidth;
        public string Seconds;
        public string VoiceUrl;

        public ChatItemVoice(ushort voice, int lineNum, float lineWidth, string seconds, string voiceUrl)
        {
            Voice = voice;
            LineNum = lineNum;
            LineWidth = lineWidth;
            Seconds = seconds;
            VoiceUrl = voiceUrl;
        }
    }

    /// <summary>
    /// Width is the TitleEffectWidth of the looked-up transform info, and
    /// AddClothEffectTranformTitle uses it to centre the title over its reserved gap.
    /// </summary>
    private class ChatItemTransformTitle
    {
        public uint Width;
        public int LineNum;
        public float LineWidth;
        public ChatItemTransformTitle(uint width, int lineNum, float lineWidth)
        {
            Width = width;
            LineNum = lineNum;
            LineWidth = lineWidth;
        }
    }

    /// <summary>
    /// Within this file, only the value 0 (BigWindow) is tested, in RefreshList, to decide whether
    /// rows get the friend option list.
    /// </summary>
    private enum ChatPanelType : byte
    {
        BigWindow=0,
        HornWindow = 1,
        SmallWindow = 2,
        MyDanceGroup = 3
    }
    [SerializeField]
    private GameObject chatItemPrefab;
    [SerializeField]
    private FriendUI_OptionList friendOptionList;
    [SerializeField]
    private ChatPanelType chatPanelType;
    [SerializeField]
    private ChatType m_ChatType;
    [SerializeField]
    private UIPanel m_Panel;
    /// <summary>
    /// When this is true, each rebuilt row gets a BoxCollider sized to its text, and the flag is
    /// also passed to SetVoiceInfo for voice rows.
    /// </summary>
    [SerializeField]
    private bool m_NeedItemCollider = true; 

    private Camera m_Cam;

    /// <summary>
    /// This list is static, so all instances share it. RefreshList loads it the first time it runs,
    /// and ParseText and AddMotion call Contains on it, so they depend on RefreshList having loaded
    /// it.
    /// </summary>
    private static List<short> m_MotionIDList = null;

    /// <summary>
    /// 已使用的消息列表
    /// </summary>
    private List<ChatUI_ContentItem> m_UsedList = new List<ChatUI_ContentItem>();
    /// <summary>
    /// 未使用的消息列表
    /// </summary>
    private List<ChatUI_ContentItem> m_UnusedList = new List<ChatUI_ContentItem>();

    /// <summary>
    /// ParseText sets this to the width of the last line it wrapped, then raises it to the final
    /// line's width if that line is wider. RefreshList then uses it as the horn background length.
    /// </summary>
    float m_ContentLength = 0f;

    /// <summary>
    /// Caches the panel's clipRange.y, which is passed to each row's SetParticleShowArea.
    /// </summary>
    private float m_rangeY;


    /// <summary>
    /// Lazily finds a camera by walking up from this transform to the first ancestor with a camera
    /// component, then caches it. If none is found, m_Cam stays null and the walk runs again on the
    /// next read.
    /// </summary>
    private Camera Cam
    {
        get 
        {
            if (m_Cam == null)
            {
                Transform t = transform;
                m_Cam = t.camera;

                if (m_Cam == null)
                {
                    while (t != null)
                    {
                        if (t.camera != null)
                        {
                            m_Cam = t.camera;
                            break;
                        }

                        t = t.parent;
                    }
                }
            }

            return m_Cam;
        }
    }
    /// <summary>
    /// Creates 20 inactive rows up front, matching the 20-message cap in RefreshList, so a normal
    /// refresh does not need to instantiate. GetOneItem still creates more rows if the pool runs
    /// out.
    /// </summary>
    private void Awake()
    {
        for (int i = 0; i < 20; ++i)
        {
            GameObject itemObject = NGUITools.AddChild(gameObject, chatItemPrefab);
            ChatUI_ContentItem item = itemObject.GetComponent<ChatUI_ContentItem>();

            m_UnusedList.Add(item);

			item.gameObject.SetActive(false);
        }
        if (m_Panel != null)
        {
            // The clip range is cached here so particle clipping has a value before
            // RefreshPanelShowArea is first called.
            m_rangeY = m_Panel.clipRange.y;
        }
    }
    /// <summary>
    /// The four public entry points differ only in the data source and the layout numbers:
    /// startPosY, spacing between rows, line width and font scale. The big window uses 3, 650 and
    /// 24.
    /// </summary>
    public void RefreshBigWindowList(ChatChannel channelID)
    {
        if (chatItemPrefab == null)
        {
            Debug.LogError("ChatPanelType or chatPrefab can not be null!");
            return;
        }

        RefreshList(ChatData.GetChatsBigWindow(channelID), 0f, 3f, 650f, 24);
    }

    public void RefreshHornWindowList()
    {
        if (chatItemPrefab == null)
        {
            Debug.LogError("ChatPanelType or chatPrefab can not be null!");
            return;
        }

        // The horn list uses a wider row spacing (8) than the other lists and a narrow 320 width
        // at font scale 18.
        RefreshList(ChatData.GetSmallWindChatsHorn(), 0f, 8f, 320f, 18);
    }

    public void RefreshSmallWindowList()
    {
        if (chatItemPrefab == null)
        {
            Debug.LogError("ChatPanelType or chatPrefab can not be null!");
            return;
        }

        RefreshList(ChatData.GetSmallWindChats(), 0f, 3f, 320f, 18);
    }

    public void RefreshMyDanceGroupList()
    {
        if (chatItemPrefab == null)
        {
            Debug.LogError("ChatPanelType or chatPrefab can not be null!");
            return;
        }

        RefreshList(ChatData.GetChatsDance(), 0f, 3f, 390f, 20);
    }

    /// <summary>
    /// Rebuilds every visible row from the list. startPosY is the centre offset of the newest row,
    /// spacing is the gap between rows, screenWidth is the wrap width and fontScale is the line
    /// height and glyph scale. Rows are filled in list order, so the last message ends up as the
    /// last entry in m_UsedList.
    /// </summary>
    private void RefreshList(List<ChatInfo> list, float startPosY, float spacing, float screenWidth,int fontScale)
    {
        if (m_MotionIDList == null)
        {
            m_MotionIDList = StaticData.ChatMotionMgr.GetMotionIDs();
        }

        // Removes entries from the front of the list passed in, so at most the 20 newest remain.
        while (list.Count > 20)
        {
            list.RemoveAt(0);
        }

        // Puts every row back into the pool first, so GetOneItem can pick out a row that already
        // shows the same ChatInfo.
        ResetAllItems();

        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            ChatInfo info = list[i];

            if (info != null)
            {
                ChatUI_ContentItem item = GetOneItem(info);

                // A reused row whose CurChatInfo is already this info is not rebuilt; it is only
                // moved later by HandleUsedItems.
                if (item != null && item.CurChatInfo == null || item.CurChatInfo != info)
                {
                    string chatContent = info.ShowTxt;
                    float tmpWidth = screenWidth;
                    // Horn messages wrap in a narrower width, reduced by BigHornScale.x, which
                    // leaves room for the horn icon.
                    if (info.Channel == (byte)ChatChannel.BigHorn || info.Channel == (byte)ChatChannel.SmallHorn)
                    {
                        tmpWidth -= ChatParam.BigHornScale.x;
                    }

                    // Besides returning the lines and markers, this call overwrites
                    // m_ContentLength, which SetHornEffect reads a few steps later.
                    ChatItemContent chatItemContent = ParseText(chatContent, tmpWidth, fontScale, info);
                    List<string> lineContent = chatItemContent.ListContent;

                    item.InitData(info, lineContent, fontScale, Cam , m_Panel);
                    // Only the BigWindow panel type hands the friend option list to its rows.
                    if (chatPanelType == 0)
                    {
                        item.m_FriendOptionList = friendOptionList; 
                    }
                    AddText(item.ContentLabel, lineContent, info, fontScale);       

                    if (m_NeedItemCollider)
                    {
                        BoxCollider col = item.gameObject.GetComponent<BoxCollider>();
                        if (col != null)
                        {
                            // The collider is centred on half the line width and is as tall as the
                            // text block plus half the spacing. For example, 2 lines at font 24
                            // with spacing 3 give a height of 49.5.
                            col.center = new Vector3(screenWidth / 2, 0f, -4f);
                            col.size = new Vector3(screenWidth, lineContent.Count * fontScale + spacing / 2, 0f);
                        }
                        else
                        {
                            // When the row has no BoxCollider, NGUI adds one fitted to the row's
                            // widgets rather than to the computed size.
                            NGUITools.AddWidgetCollider(item.gameObject);
                        }
                    }

                    List<ChatItemMotion> motionList = chatItemContent.ListMotion;
                    AddMotion(item, lineContent.Count, motionList, fontScale);

                    List<ChatItemVIP> vipList = chatItemContent.ListVip;
                    AddVIP(item, lineContent.Count, vipList, fontScale);

                    if (info.Channel == (byte)ChatChannel.BigHorn)
                    {
                        // The horn background comes from the message's horn type if that type has
                        // a content effect. Otherwise it falls back to the horn type of the
                        // message's cloth effect transform, which may also be null.
                        ChatHornInfo chatHornInfo = StaticData.EffectInfoMgr.GetChatHornInfoByType(info.HornType);
                        ChatHornInfo clothEffectTransformHornInfo = null;
                        CClothEffectTransformInfo clothEffectTransfomrInfo = StaticData.TransfomrInfoMgr.GetClothEffectTransform(info.m_ClothEffectTransformID);
                        if (clothEffectTransfomrInfo != null)
                        {
                            clothEffectTransformHornInfo = StaticData.EffectInfoMgr.GetChatHornInfoByType(clothEffectTransfomrInfo.HornType);
                        }

                        if (chatHornInfo == null)
                        {
                            chatHornInfo = clothEffectTransformHornInfo;
                        }
                        else if(string.IsNullOrEmpty(chatHornInfo.m_HornContentEffect))
                        {
                            chatHornInfo = clothEffectTransformHornInfo;
                        }


                        if (chatHornInfo != null && !string.IsNullOrEmpty(chatHornInfo.m_HornContentEffect))
                        {
                            // The width of the background is taken from m_ContentLength, which
                            // ParseText set for this message's text.
                            SetHornEffect(item, chatHornInfo.m_HornContentEffect, m_ContentLength, fontScale, lineContent.Count);
                        }
                        else
                        {
                            // Pooled rows may still show a horn background from an earlier
                            // message, so every path that does not set one hides all three parts.
                            item.HornContentSprite.gameObject.SetActive(false);
                            item.HornContent_TL.gameObject.SetActive(false);
                            item.HornContent_BR.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        item.HornContentSprite.gameObject.SetActive(false);
                        item.HornContent_TL.gameObject.SetActive(false);
                        item.HornContent_BR.gameObject.SetActive(false);
                    }

                    List<ChatItemVoice> voiceList = chatItemContent.ListVoice;
                    AddVoice(item, lineContent.Count, voiceList, fontScale, m_NeedItemCollider);

                    List<ChatItemTransformTitle> transformList = chatItemContent.ListTransformTitle;
                    AddClothEffectTranformTitle(item, lineContent.Count, transformList, fontScale);
                }
            }
            else
            {
                Debug.LogError("ChatUI_ScreenList RefreshList failed.ChatInfo can not be null.");
            }
        }

        HandleUsedItems(startPosY, spacing, fontScale);

        HandleUnusedItems();
    }

    /// <summary>
    /// Places one icon sprite for each recognised motion marker. It first calls item.DisableAll,
    /// then reuses the row's sprite list through m_OccupyCount and only creates a new sprite when
    /// the list is used up. A marker whose ID is not in m_MotionIDList, has no info, or has a
    /// missing atlas is logged and skipped.
    /// </summary>
    private void AddMotion(ChatUI_ContentItem item, int lineCount,List<ChatItemMotion> motions , float fontScale)
    {
        if (item == null)
        {
            Debug.Log("Chat Add Motion Error: item is null");

            return;
        }
		item.DisableAll();

        int count = motions.Count;
        for (int i = 0; i < count; i++)
        {
            ChatItemMotion motion = motions[i];
            short motionID = motion.MotionID;
            int lineNum = motion.LineNum;
            float lineWidth = motion.LineWidth;

            if (!m_MotionIDList.Contains(motionID))
            {
                Debug.LogError("Can not find motion id," + motionID);
                continue;
            }

            CChatMotionInfo info = StaticData.ChatMotionMgr.GetMotionByID(motionID);

            if (info == null)
            {
                Debug.LogError("motionInfo can not be null");
                continue;
            }

            UIAtlas atlas = UIAtlasLoader.GetUIAtlas(info.AtlasName);

            if (atlas != null)
            {
                UISprite sprite = null;

                if (item.m_ItemSprites.Count > 0 && item.m_OccupyCount < item.m_ItemSprites.Count)
                {
                    sprite = item.m_ItemSprites[item.m_OccupyCount++];
                    sprite.atlas = atlas;
                    sprite.spriteName = info.SpriteName;
                    sprite.gameObject.SetActive(true);
                }
                else
                {
                    sprite = NGUITools.AddSprite(item.gameObject, atlas, info.SpriteName);
                    item.m_ItemSprites.Add(sprite);
                    item.m_OccupyCount++;
                }

				sprite.transform.localPosition = new Vector3(lineWidth + fontScale / 2 + item.ContentLabel.transform.localPosition.x, (lineCount - 1) * fontScale / 2 - lineNum * fontScale, -3f);
                sprite.transform.localScale = new Vector3(fontScale, fontScale, 1);
                sprite.pivot = UIWidget.Pivot.Center;
            }
            else
            {
                Debug.LogError("Atlas: " + info.AtlasName + " not exist");
                continue;
            }
        }
    }
    /// <summary>
    /// Joins the wrapped lines with newlines, so the label shows exactly the line breaks ParseText
    /// chose, and scales the label to fontScale.
    /// </summary>
    private void AddText(UILabel label, List<string> lineContents, ChatInfo info , float fontScale)
    {
        label.font = GlobalValue.s_UIFont;
        label.transform.localScale = new Vector3(fontScale, fontScale, 1);

        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

        for (int i = 0; i < lineContents.Count; ++i)
        {
            if (i == 0)
            {
                stringBuilder.Append(lineContents[i]);
            }
            else
            {
                stringBuilder.Append("\n" + lineContents[i]);
            }
        }
        
        label.text = stringBuilder.ToString();
    }
    
    /// <summary>
    /// Walks the text one token at a time. A token is either a single visible character or a marker
    /// running from '#', '&amp;', '@' or '$' to the next copy of the same character. A recognised
    /// marker is replaced by filler text whose width reserves room for an icon. A token is never
    /// split across lines: when it does not fit in the width left, the current line is closed
    /// first.
    /// </summary>
    private ChatItemContent ParseText(string chatContent, float screenWidth, float fontScale,ChatInfo info)
    {
        string strVoiceSecond = string.Empty;
        string voiceUrl = string.Empty;
        // For voice messages, the regex takes the url and seconds groups. The text is cut just
        // before the url if the url is found past index 0, and then the seconds plus two
        // apostrophes are appended, for example " 5''".
        if (info.m_nIsVoice == true)
        {
            Regex reg = new Regex(@"@12345@(?<url>.+)&voiceSecond=(?<sec>.+)");
            System.Text.RegularExpressions.Match match = reg.Match(chatContent);

            string voiceUrl_value = match.Groups["url"].Value;
            strVoiceSecond = match.Groups["sec"].Value;

            voiceUrl = voiceUrl_value;

            int sharpIdx = chatContent.IndexOf(voiceUrl_value);
            if (sharpIdx != -1 && sharpIdx != 0)
            {
                chatContent = chatContent.Substring(0, sharpIdx);
            }

            chatContent = chatContent + " " + strVoiceSecond + "''";
        }

        ChatItemContent chatItem = new ChatItemContent();
        string contentString = string.Empty;
        float currLineWidth = 0;
        int contentCount = 0;


        int idx = 0;
        string showTxt = string.Empty;
        m_ContentLength = 0f;
        // idx moves forward by the full marker length for a recognised marker, and by one for
        // anything else, so the loop always ends.
        while (idx < chatContent.Length)
        {
            float tmpWidth = 0f;
            bool isMotion = false;
            short motionID = 0;
            bool isVIP = false;
            ushort vipLevel = 0;
            int startIdx = idx;

            bool isVoice = false;
            ushort voice = 0;

            bool isClothTransform = false;
            ushort clothEffectTransformID = 0;
            CClothEffectTransformInfo clothEffectTransform = null;

            string strShow = chatContent[idx].ToString();
            string btsb = chatContent[idx].ToString();
            
            //动作
            if (btsb == '#'.ToString() && idx + 1 < chatContent.Length)
            {
                int lastIdx = chatContent.IndexOf('#', idx + 1);

                if (lastIdx != -1)
                {
                    string btsb2 = chatContent.Substring(idx + 1, lastIdx - idx - 1);
                    isMotion = short.TryParse(btsb2, out motionID);
                    btsb = chatContent.Substring(idx, lastIdx - idx + 1);
                }
            }

            //VIP
            else if (btsb == '&'.ToString() && idx + 1 < chatContent.Length)
            {
                // showTxt holds the raw text used up so far, so NeedShowVIP decides from what
                // comes before the '&'.
                bool succNeedShowVIP = info.NeedShowVIP(showTxt);
                if (succNeedShowVIP)
                {
                    int lastIdx = chatContent.IndexOf('&', idx + 1);

                    if (lastIdx != -1)
                    {
                        string btsb2 = chatContent.Substring(idx + 1, lastIdx - idx - 1);
                        isVIP = ushort.TryParse(btsb2, out vipLevel);

                        if (isVIP)
                        {
                            // After the 12345 offset is taken off, the level must lie in
                            // 1..VIPMaxLevel; otherwise the '&' is treated as a plain character.
                            vipLevel -= 12345;
                            btsb = chatContent.Substring(idx, lastIdx - idx + 1);

                            if (vipLevel <= 0 || vipLevel > VIPData.Instance.VIPMaxLevel)
                            {
                                isVIP = false;
                            }
                        }
                    }
                }
            }

            //语音
            else if (btsb == '@'.ToString() && idx + 1 < chatContent.Length && (strVoiceSecond != string.Empty && info.m_nIsVoice == true))
            {
                int lastIdx = chatContent.IndexOf('@', idx + 1);
                if (lastIdx != -1)
                {
                    string btsb2 = chatContent.Substring(idx + 1, lastIdx - idx - 1);
                    isVoice = ushort.TryParse(btsb2, out voice);
                    btsb = chatContent.Substring(idx, lastIdx - idx + 1);
                }
            }

            // ClothEffectTransform
            else if (btsb == '$'.ToString() && idx + 1 < chatContent.Length)
            {
                int lastIdx = chatContent.IndexOf('$', idx + 1);

                if (lastIdx != -1)
                {
                    string btsb2 = chatContent.Substring(idx + 1, lastIdx - idx - 1);
                    isClothTransform = ushort.TryParse(btsb2, out clothEffectTransformID);

                    if (isClothTransform)
                    {
                        // The same 12345 offset is taken off here, and an ID that
                        // GetClothEffectTransform cannot find makes the marker fall back to a
                        // plain '$'.
                        clothEffectTransformID -= 12345;
                        btsb = chatContent.Substring(idx, lastIdx - idx + 1);

                        clothEffectTransform = StaticData.TransfomrInfoMgr.GetClothEffectTransform(clothEffectTransformID);
                        if (clothEffectTransform == null)
                        {
                            isClothTransform = false;
                        }
                    }
                }
            }


            // A motion ID that parses but is not in m_MotionIDList is drawn as a single character,
            // yet isMotion still records it below, and AddMotion later logs it and skips it.
            if (isMotion && m_MotionIDList.Contains(motionID))
            {
                tmpWidth = ChatUI_Util.MotionStrWidth * fontScale;
                strShow = ChatUI_Util.MotionStr;

                idx += btsb.Length;
            }

            //vip
            else if (isVIP)
            {
                // CalcNeedFillString sets strShow and tmpWidth by ref for a gap of 68 units, the
                // same base width AddVIP gives the VIP sprite. The width is then scaled to the
                // font.
                ChatUI_Util.CalcNeedFillString(68f, ref strShow, ref tmpWidth);

                tmpWidth = tmpWidth * fontScale;

                idx += btsb.Length;
            }

            //voice
            else if (isVoice && voice == 12345)
            {
                int iVoicsecond = 0;
                int.TryParse(strVoiceSecond, out iVoicsecond);

                // The gap grows with the length of the clip. For example, 5 seconds gives 45 + 10
                // = 55 units before scaling.
                float currWidth = GetVoiceBgWidth(iVoicsecond);

                ChatUI_Util.CalcNeedFillString(currWidth, ref strShow, ref tmpWidth);
                tmpWidth = tmpWidth * fontScale;

                idx += btsb.Length;
            }
            else if (isClothTransform)
            {
                if (clothEffectTransform != null)
                {
                    ChatUI_Util.CalcNeedFillString((float)clothEffectTransform.TitleEffectWidth, ref strShow, ref tmpWidth);
                    tmpWidth = tmpWidth * fontScale;
                }
                else
                {
                    strShow = string.Empty;
                }

                idx += btsb.Length;
            }

            else
            {
                // A plain character's width is its printed size with colour symbols ignored, times
                // fontScale.
                tmpWidth = GlobalValue.s_UIFont.CalculatePrintedSize(chatContent[idx].ToString(), false, UIFont.SymbolStyle.Uncolored).x * fontScale;

                idx++;
            }

            float leftWidth = screenWidth - currLineWidth;

            // Example: with a wrap width of 320, a current line of 300 and a 24-wide token, the 20
            // units left are less than 24, so the line is closed. If a single token is wider than
            // the whole width, an empty line can be closed first.
            if (leftWidth < tmpWidth)
            {
                chatItem.AddContent(contentString);
                contentString = string.Empty;
                // m_ContentLength takes the width of the line that was just closed, not the widest
                // line so far.
                m_ContentLength = currLineWidth;
                currLineWidth = 0;
                contentCount++;
            }

            // The marker is recorded after any wrap, so its LineNum and LineWidth describe where
            // the token itself starts.
            if (isMotion)
            {
                chatItem.AddMotion(motionID, contentCount, currLineWidth);
            }
            else if (isVIP)
            {
                chatItem.AddVIP(vipLevel, contentCount, currLineWidth);
            }
            else if (isVoice)
            {
                chatItem.AddVoice(voice, contentCount, currLineWidth, strVoiceSecond, voiceUrl);
            }
            else if (isClothTransform)
            {
                chatItem.AddTransformTitle(clothEffectTransform.TitleEffectWidth, contentCount, currLineWidth);
            }

            contentString += strShow;

            currLineWidth += tmpWidth;

            // The raw characters, not the filler, are added to showTxt, and this is what
            // NeedShowVIP checks for later markers.
            showTxt += chatContent.Substring(startIdx, idx - startIdx);
        }

        if (currLineWidth > m_ContentLength)
        {
            m_ContentLength = currLineWidth;
        }

        // The last line is added only if it has text, so an empty message gives zero lines.
        if (!string.IsNullOrEmpty(contentString))
        {
            chatItem.AddContent(contentString);
        }

        return chatItem;
    }

    /// <summary>
    /// Moves rows from the end of the used list to the front of the unused list, which keeps their
    /// order. The unused list becomes the old used rows followed by the rows that were already
    /// unused.
    /// </summary>
    private void ResetAllItems()
    {
        while (m_UsedList.Count > 0)
        {
            ChatUI_ContentItem item = m_UsedList[m_UsedList.Count - 1];
            m_UsedList.RemoveAt(m_UsedList.Count - 1);
            m_UnusedList.Insert(0, item);
        }
    }
    /// <summary>
    /// Prefers an unused row that already shows an equal ChatInfo, which lets RefreshList skip
    /// rebuilding it. Otherwise it takes the first unused row. When the pool is empty, it creates a
    /// new row from the prefab, which is not explicitly activated here.
    /// </summary>
    private ChatUI_ContentItem GetOneItem(ChatInfo info)
    {
        ChatUI_ContentItem item = null;

        if (m_UnusedList.Count > 0)
        {
            int n = m_UnusedList.Count;
            for(int i = 0 ; i < n ; ++i)
            {
                ChatUI_ContentItem tmpItem = m_UnusedList[i];
                if (tmpItem != null)
                {
                    if (info.Equals(tmpItem.CurChatInfo))
                    {
                        item = tmpItem;
                        break;
                    }
                }
                else
                {
                    Debug.LogError("ChatUI_ScreenList GetOneItem failed.ChatUI_ContentItem can not be null.");
                }
            }

            if (item == null)
            {
                item = m_UnusedList[0];
            }

            m_UnusedList.Remove(item);
            m_UsedList.Add(item);

            item.gameObject.SetActive(true);
        }
        else
        {
            GameObject itemObject = NGUITools.AddChild(gameObject, chatItemPrefab);
            item = itemObject.GetComponent<ChatUI_ContentItem>();

            m_UsedList.Add(item);
        }

        return item;
    }

    /// <summary>
    /// Moves the panel back to (0, 0, -1), caches its clip y again, and re-clips the particles of
    /// every visible row. It passes m_Cam, the field filled once Cam has been read during
    /// RefreshList.
    /// </summary>
    public void RefreshPanelShowArea()
	{
		if (m_Panel != null)
		{
			m_Panel.transform.localPosition = new Vector3(0, 0, -1);
			m_rangeY = m_Panel.clipRange.y;

			for (int i = 0; i < m_UsedList.Count; ++i)
			{
				ChatUI_ContentItem item = m_UsedList[i];

				item.SetParticleShowArea(m_Cam,m_Panel,m_rangeY);
			}
		}
	}

    //当在small tab(即喇叭窗口)页聊天弹出的特效都显示（范围太大，有其他聊天频道的特效也显示）的bug的解决方法
    public void RefreshSmallPanelShowArea()
    {
        // Unlike RefreshPanelShowArea, this leaves the panel's position unchanged and only
        // re-clips the particles.
        if (m_Panel != null)
        {
            m_rangeY = m_Panel.clipRange.y;

            for (int i = 0; i < m_UsedList.Count; ++i)
            {
                ChatUI_ContentItem item = m_UsedList[i];

                item.SetParticleShowArea(m_Cam, m_Panel, m_rangeY);
            }
        }
    }

    /// <summary>
    /// 根据消息内容的长度，运算消息位置
    /// </summary>
    private void HandleUsedItems(float startPosY, float spacing, int fontScale)
    {
        float tmpPosY = 0f;
        float tmpLineCount = 0f;
        for (int i = m_UsedList.Count - 1; i >= 0; --i)
        {
            ChatUI_ContentItem item = m_UsedList[i];
            
            float posY = 0f;
            if (i == m_UsedList.Count - 1)
            {
                posY = startPosY + item.m_LineContents.Count * fontScale / 2;
            }
            else
            {
                posY = (item.m_LineContents.Count + tmpLineCount) * fontScale / 2 + spacing + tmpPosY;
            }

            // Up stacks older messages upward and Down stacks them downward; any other ChatType
            // leaves the row's position unchanged.
            if (m_ChatType == ChatType.Up)
            {
                item.transform.localPosition = Vector3.up * posY;
            }
            else if (m_ChatType == ChatType.Down)
            {
                item.transform.localPosition = -Vector3.up * posY;
            }

            tmpPosY = posY;
            tmpLineCount = item.m_LineContents.Count;     
			
			if (m_Panel != null)
			{
				item.SetParticleShowArea(m_Cam,m_Panel,m_rangeY);
			}
        }
    }
    /// <summary>
    /// Parks the rows left in the pool at the origin and hides them, so rows from a longer earlier
    /// list disappear.
    /// </summary>
    private void HandleUnusedItems()
    {
        int n = m_UnusedList.Count;
        for (int i = 0; i < n; ++i)
        {
            ChatUI_ContentItem item = m_UnusedList[i];

            if (item != null)
            {
                item.transform.localPosition = Vector3.zero;
                item.gameObject.SetActive(false);
                
            }
            else
            {
                Debug.LogError("ChatUI_ScreenList HandleUnusedItems failed.ChatUI_ContentItem can not be null.");
            }
        }
    }

    /// <summary>
    /// Scales the VIP badge from a base of 68 by 28 at font 24. At font 18 the scale is 0.75, so
    /// the badge is 51 by 21. The row has one VIPSprite, so when there are several VIP markers the
    /// last one wins.
    /// </summary>
    private void AddVIP(ChatUI_ContentItem item, int lineCount, List<ChatItemVIP> listVIP, float fontScale)
    {
        if (item == null)
        {
            Debug.Log("Chat Add VIP Error: item is null");

            return;
        }
        float oriScale = fontScale / 24;

        item.VIPSprite.gameObject.SetActive(false);

        int n = listVIP.Count;
        for (int i = 0; i < n; ++i)
        {
            ChatItemVIP vip = listVIP[i];
            ushort vipLevel = vip.VIPLevel;
            int lineNum = vip.LineNum;
            float lineWidth = vip.LineWidth;

            if (vipLevel > 0)
            {
                item.VIPSprite.gameObject.SetActive(true);

                item.VIPSprite.spriteName = VIPData.GetVIPSpriteName(true, vipLevel);

                // The x value centres the badge in the 68-wide gap reserved by ParseText; the y
                // value uses the same line-centring formula as AddMotion.
                item.VIPSprite.transform.localPosition = new Vector3(lineWidth + 68f * oriScale / 2 + item.ContentLabel.transform.localPosition.x, (lineCount - 1) * fontScale / 2 - lineNum * fontScale, -3f);
                item.VIPSprite.transform.localScale = new Vector3(68f * oriScale, 28f * oriScale, 1);
                item.VIPSprite.pivot = UIWidget.Pivot.Center;

                item.SetVIPParticle(vipLevel);

            }
        }
    }

    /// <summary>
    /// The row has a single title object, hidden first so a reused row does not keep an old title,
    /// and the last marker decides its position. Its z of -5 sits in front of the other icons at
    /// -3.
    /// </summary>
    private void AddClothEffectTranformTitle(ChatUI_ContentItem item, int lineCount, List<ChatItemTransformTitle> listTransform, float fontScale)
    {
        if (item == null)
        {
            Debug.Log("Chat Add VIP Error: item is null");

            return;
        }

        float oriScale = fontScale / 24;
        if (item.TransfromTitle != null)
        {
            item.TransfromTitle.gameObject.SetActive(false);
        }

        int n = listTransform.Count;
        for (int i = 0; i < n; ++i)
        {
            ChatItemTransformTitle transformInfo = listTransform[i];
            float width = transformInfo.Width;
            int lineNum = transformInfo.LineNum;
            float lineWidth = transformInfo.LineWidth;

            item.TransfromTitle.gameObject.SetActive(true);
            item.TransfromTitle.transform.localPosition = new Vector3(lineWidth + width * oriScale / 2 + item.ContentLabel.transform.localPosition.x, (lineCount - 1) * fontScale / 2 - lineNum * fontScale, -5f);
        }
    }

    /// <summary>
    /// Sizes the voice background from the clip length and places it over the gap reserved by
    /// ParseText. The speaker sprite and animation are then placed at the background's left end,
    /// and the url, seconds and collider flag are passed to SetVoiceInfo.
    /// </summary>
    private void AddVoice(ChatUI_ContentItem item, int lineCount, List<ChatItemVoice> listVoice, float fontScale, bool needCollider)
    {
        if (item == null)
        {
            Debug.Log("Chat Add Voice Error: item is null");

            return;
        }

        float oriScale = fontScale / 24;

        int n = listVoice.Count;
        for (int i = 0; i < n; ++i)
        {
            ChatItemVoice voice = listVoice[i];
            int lineNum = voice.LineNum;
            float lineWidth = voice.LineWidth;
            string seconds = voice.Seconds;
            string voiceUrl = voice.VoiceUrl;
            int iVoiceSeconds = 0;
            int.TryParse(seconds, out iVoiceSeconds);

            item.VoiceBg.gameObject.SetActive(true);

            item.VoiceBg.transform.localPosition = new Vector3(lineWidth + GetVoiceBgWidth(int.Parse(seconds)) * oriScale / 2 + item.ContentLabel.transform.localPosition.x, (lineCount - 1) * fontScale / 2 - lineNum * fontScale, 0);
            item.VoiceBg.transform.localScale = new Vector3(GetVoiceBgWidth(int.Parse(seconds)) * oriScale, 26 * oriScale, 1);
            item.VoiceBg.pivot = UIWidget.Pivot.Center;

            Vector3 pos = item.VoiceBg.transform.localPosition;
            // Moves the speaker from the background's centre towards its left edge, by half the
            // background's width minus the sprite's own width.
            float diffWidth = item.VoiceBg.transform.localScale.x / 2 - item.VoiceSprite.transform.localScale.x;
            pos.x = pos.x - diffWidth;

            item.VoiceSprite.transform.localPosition = pos;
            item.VocieAnimation.transform.localPosition = pos;

            item.SetVoiceInfo(voiceUrl, iVoiceSeconds, needCollider);
        }
    }

    /// <summary>
    /// The width is 45 plus 2 per second, with the time capped at 60, so it ranges up to 165. For
    /// example, 10 seconds gives 65.
    /// </summary>
    private float GetVoiceBgWidth(int second)
    {
        if (second > 60)
        {
            second = 60;
        }

        return 45 + second * 2;
    }

    /// <summary>
    /// Builds a stretchable horn background from three sprites: a middle sprite named spritename,
    /// and corner sprites with "_1" and "_2" added to the name. The middle sprite is length + 10
    /// wide.
    /// </summary>
    private void SetHornEffect(ChatUI_ContentItem item, string spritename,float length,float fontscale,int linecount)
    {
        if (item != null && !string.IsNullOrEmpty(spritename))
        {
            item.HornContentSprite.gameObject.SetActive(true);
            item.HornContent_TL.gameObject.SetActive(true);
            item.HornContent_BR.gameObject.SetActive(true);

            item.HornContentSprite.spriteName = spritename;
            item.HornContent_TL.spriteName = spritename + "_1";
            item.HornContent_BR.spriteName = spritename + "_2";

            Vector3 spriteScale = GlobalFunc.SpriteScale(item.HornContentSprite.atlas, item.HornContentSprite.spriteName);
            
            float tempHeight = fontscale * linecount;
            // The height is the text block's height (lines times font). It is raised to the
            // sprite's native height if it is shorter, and otherwise gets 8 units of padding. For
            // example, 2 lines at 18 give 36, and if the sprite is 30 high the height becomes 44.
            if (tempHeight <= spriteScale.y)
            {
                tempHeight = spriteScale.y;
            }
            else
            {
                tempHeight += 8;
            }
            item.HornContentSprite.transform.localScale = new Vector3(length + 10, tempHeight, 1);
            item.HornContent_TL.transform.localScale = GlobalFunc.SpriteScale(item.HornContent_TL.atlas, item.HornContent_TL.spriteName);
            item.HornContent_BR.transform.localScale = GlobalFunc.SpriteScale(item.HornContent_BR.atlas, item.HornContent_BR.spriteName);

            Vector3 spritePos = item.HornContentSprite.transform.localPosition;
            // The background starts 5 units to the left of the horn icon and is centred vertically
            // on the row.
            spritePos.x = item.HornSprite.transform.localPosition.x - 5;
            spritePos.y = 0;
            item.HornContentSprite.transform.localPosition = spritePos;

            Vector3 pos_TL = spritePos;
            // The "_1" corner sits just left of the middle sprite's x position, with its bottom
            // edge flush with the middle sprite's.
            pos_TL.x = spritePos.x - item.HornContent_TL.transform.localScale.x / 2;
            pos_TL.y = -(item.HornContentSprite.transform.localScale.y / 2 - item.HornContent_TL.transform.localScale.y / 2);
            item.HornContent_TL.transform.localPosition = pos_TL;

            Vector3 pos_BR = spritePos;
            // The "_2" corner sits beyond the middle sprite's x position plus its width, with its
            // top edge flush with the middle sprite's.
            pos_BR.x = spritePos.x + item.HornContentSprite.transform.localScale.x + item.HornContent_BR.transform.localScale.x / 2;
            pos_BR.y = item.HornContentSprite.transform.localScale.y / 2 - item.HornContent_BR.transform.localScale.y / 2;
            item.HornContent_BR.transform.localPosition = pos_BR;



            // Text over a horn background gets white fill with a dark blue outline so it stays
            // readable.
            item.ContentLabel.effectStyle = UILabel.Effect.Outline;
            item.ContentLabel.effectColor =  GetColorHelp(0,5,217);
            item.ContentLabel.color = Color.white;

        }
        else
        {

            item.HornContentSprite.gameObject.SetActive(false);
            item.ContentLabel.effectStyle = UILabel.Effect.None;
            item.ContentLabel.color = GetColorHelp(88,199,255);
        
        }
    }

    /// <summary>
    /// Converts 0–255 channel values to Unity's 0–1 range with full alpha. For example, 255 becomes
    /// 1.
    /// </summary>
    private Color GetColorHelp(float r,float g,float b)
    {
        float tempR = r / 255;
        float tempG = g / 255;
        float tempB = b / 255;
        return new Color(tempR, tempG, tempB, 1);
    }

    /// <summary>
    /// Calls EndVoice on every visible row; rows in the pool are not touched.
    /// </summary>
    public void StopAllVoice()
    {
        for (int i = 0; i < m_UsedList.Count; ++i)
        {
            m_UsedList[i].EndVoice();
        }
    }
}
