/// <summary>
/// 场景位置类型
/// </summary>
public enum SenceLocationType
{
    /// <summary>
    /// Unknown is 0, so a field of this type that has not been assigned reads as unknown.
    /// </summary>
    eSenceLocationType_Unknown      = 0,
    eSenceLocationType_AmuseRoom    = 1, // 小游戏
    eSenceLocationType_WeddingRoom  = 2, // 婚礼
}

/// <summary>
/// Byte-backed and numbered from 1, so the zero default of an unset field matches no named event.
/// </summary>
public enum PEventMessage : byte
{
    Login = 1,
    Payment = 2,
    UserCenter = 3,
    LoginOut = 4,
    BindAccount = 5,
    SwitchAccount = 6,
    InviteFriend = 7,
    EnterWorld = 8,
    ExitWorld = 9,
    ContactUs = 10,
    Match = 11,
    Announcement = 12,
    IntegralWall = 13,
    AntiAddiction = 14,
    VIP = 15,
    UploadPhotoNotice = 16,
    BindUser = 17,
};

/// <summary>
/// Values are explicit and not contiguous: 35, 37, 38, 44, 55, 56, 59, 60 and 65 to 71 have no
/// member, so a value cannot be used as a dense index.
/// </summary>
public enum Platform_Type : byte
{
    None = 0,

    Internal = 1,
    DownJoy = 2,   // 掌游
    UCWeb = 3,   // UC
    Tencent = 4,   // 腾讯
    WL91 = 5,   // 91
    MIUI = 6,   // 小米
    IOS = 7,   // Apple
    QH360 = 8,   // 奇虎360
    BAIDU = 9,   // 百度
    KUWO = 10,  // 酷我
    I4399 = 11,  // 4399
    PPHelp = 12,  // PP助手
    TTDT = 13,  // TT动听
    BRARIRIX = 14,
    Efunfun = 15,  // Efunfun
    GAMECENTER = 16,  // GAMECENTER
    YUENAN = 17,  // YUENAN
    DDL = 18,  // DDL
    OPPO = 19,  // OPPO
    WDJ = 20,  // WDJ
    KUAIYONG = 21,  // KUAIYONG
    TONGBUTUI = 22,  // TONGBUTUI
    ANZHI = 23,  // ANZHI
    LENOVO = 24,  // LENOVO
    ALIBABA = 25,  // ALIBABA
    YINGYONGHUI = 26,  // YINGYONGHUI
    SGMY = 27,  // SGMY
    VIVO = 28,  // VIVO
    XUNLEI = 29,  // XUNLEI
    SY37 = 30,  // SY37
    ENG_DDL = 31,  // ENG_DDL
    HUAWEI = 32,  // HUAWEI
    THAILAND = 33,  // THAILAND
    INDONESIA = 34,  // INDONESIA
    MUMAYI = 36,  // MUMAYI
    KUGOU = 39,  // KUGOU
    AMIGO = 40,  // AMIGO
    PPW = 41,  // PPW
    AISI = 42,  // AISI
    YYGAME = 43,  // YYGAME
    ITOOLS = 45,  // ITOOLS
    BRAZIL = 46,  // BRAZIL
    PPS = 47,  // PPS
    DOUDOU = 48,  // DOUDOU
    YOUYOU = 49,  // YOUYOU
    KOREA = 50,  // KOREA
    JIEJI = 51,  // JieJi
    DIANXIN = 52,  // DianXin
    YOUKU = 53,  // YOUKU
    KUPAI = 54,  // KUPAI
    XY = 57,  // XY
    KY7659 = 58,  // KY7659
    IIAPPLE = 61, // ii-Apple
    INDIA = 62,  // INDIA
    SAUDI = 63,  // SAUDI
    TURKEY = 64,  // TURKEY
    Asia = 72,  // Asia-AppStore，没有实际平台，是商业包区分ASIA区，当做IOS
    /// <summary>
    /// Max is 73, one above the highest member, so an array of length Max can be indexed by any
    /// member value.
    /// </summary>
    Max = 73,
};

/// <summary>
/// 账号类型
/// </summary>
public enum AccountType
{
    /// <summary>
    /// 匿名用户
    /// </summary>
    ANONYMOUS = 0,

    /// <summary>
    /// 普通登陆
    /// </summary>
    REGISTERED = 1,

    /// <summary>
    /// 新浪微博
    /// </summary>
    SINA_WEIBO = 2,

    /// <summary>
    /// QQ平台
    /// </summary>
    QQ = 3,

    /// <summary>
    /// 腾讯微博
    /// </summary>
    QQ_WEIBO = 4,

    /// <summary>
    /// 宜搜账号
    /// </summary>
    ND91 = 5,

    #region 第三方平台

    /// <summary>
    /// Values 6 to 10 have no member, and the reserved slots run from 11 to 20 inclusive.
    /// </summary>
    TYPE1 = 11,	//页游平台，预留
    TYPE2 = 12,	//页游平台，预留
    TYPE3 = 13,	//页游平台，预留
    TYPE4 = 14,	//页游平台，预留
    TYPE5 = 15,	//页游平台，预留
    TYPE6 = 16,	//页游平台，预留
    TYPE7 = 17,	//页游平台，预留
    TYPE8 = 18,	//页游平台，预留
    TYPE9 = 19,	//页游平台，预留
    TYPE10 = 20	//页游平台，预留

    #endregion
}

/// <summary>
/// 性别
/// </summary>
public enum Gender
{
    /// <summary>
    /// UNKNOW is 0, so a gender field that was never set reads as unknown.
    /// </summary>
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}

/// <summary>
/// 游戏中实现的拖动设置项目
/// </summary>
public enum DragSettingItems : byte
{
    /// <summary>
    /// Later members take implicit consecutive values up to NetWorkType at 9, so adding or removing
    /// one shifts every value after it.
    /// </summary>
    RejectMessage = 0, 		//拒绝私聊
    FixedCamera, 			//固定镜头(此项已不用)
    EmptyScene, 			//清空场景
    MoneyFirst,				//优先消耗游戏币
    AcceptInviteRoom,       //接收邀请进入直播间，-1需要确认，0拒绝，1同意
    ClothEffectControl,		//控制部件炫光效果是否开启
    WorldMapEffect,			//控制是否开启天幕三维特效
    WorldMapGyro,			//控制是否天幕开启陀螺仪的效果
    ShareLocation,			//控制是否允许分享位置
    NetWorkType,			//控制下载apk的网络类型
}

//游戏中写的设置项目，只有开关一个功能。
public enum GameSettingType : byte
{
    /// <summary>
    /// None takes 0 here, so AcceptInviteRoom is 1 in this enum but 4 in DragSettingItems, and
    /// casting between the two enums gives the wrong member.
    /// </summary>
    None,
    AcceptInviteRoom,       //接收邀请进入直播间，0拒绝，1同意
    LBS,					//控制是否允许分享位置
    WifiDownload,			//控制是否允许非wifi下载
}

public enum FriendRecommendOptionType : byte
{
    ViewCard,
    AddFriend,
    AddBlack,
}

public enum DescripIndex : byte
{
    //初始位置
    NpcShowDance = 1,
    /// <summary>
    /// Values 3 to 5 have no member; the hint descriptions start again at 6 and run without gaps to
    /// GuideComplete at 23.
    /// </summary>
    NpcShowEnd = 2,

    //提示描述
    ShowMusicSheet = 6,
    ShowSingleBall = 7,
    ShowDoubleBall = 8,
    ShowLineBall = 9,
    ShowFinish = 10,
    FirstStep = 11,
    FirstStepSuc = 12,
    FirstStepFail = 13,
    ShowCheckBox = 14,
    ShowTimeLine = 15,
    SecondStep = 16,
    SecondStepSuc = 17,
    SecondStepFail = 18,
    ThirdStep = 19,
    ThirdStepSuc = 20,
    ThirdStepFail = 21,
    StepEnd = 22,
    GuideComplete = 23,
}

public enum ERankingDetailType : byte
{
    CurrentWeek,             //本周
    LastWeek,                //上周
    Active,                    //活动
}

public enum OpenEggType : byte
{
    None = 0,
    Together,	   //一起开
    OpenAlone,	   //他人开
    BeOpen,	       //被人开
    System,        //系统开
}

public enum SectionState : byte
{
    NotOpen = 0,   //!<活动未开始
    InProgress,    //!<活动进行中
    Closed,        //!<活动已结束
}

public enum EWelfareType : byte
{
    None,

    Checkin,            /* 签到有礼 */
    ReChargeCumulation, /* 累积充值 */
    CDkey,              /* 激活码登陆 */
    InviteCode,         /* 幸运邀请 */
    SevenDaysGifts,     /* 七日好礼 */
    SevenDaysGole,      /* 七日目标 */
    PlatformPrivileges, /* 平台特权 */
    VIP,                /* VIP系统 */
    MonthCard,          /* 月卡系统 */

    /// <summary>
    /// InvitationCode (10) is a separate value from InviteCode (4).
    /// </summary>
    InvitationCode,
	Activeness,
	/// <summary>
	/// Max is 12, and None is counted, so an array of length Max has a slot for every member, None
	/// included.
	/// </summary>
	Max
}

/// <summary>
/// 证章条目
/// </summary>
public enum RankingType : byte
{
    /// <summary>
    /// Eight members, 0 to 7, with no Max or End member after them.
    /// </summary>
    ShopaHolic,             //!<购物达人
    TrumpetKing,			//!<大喇叭王
    UpgradeTopMan,			//!<等级公主/王子 
    HonorDance,             //!<荣耀舞者
    StarCouple,				//!<最佳搭档
    Collector,				//!<收藏大师
    ShiningStar,            //!<舞坛之星
    MedalPoints,            //!<证章积分

};

public enum DownLoadTipsBoxType : byte
{
    Update,
    DownLoad,
}

public enum GameExitBoxType : byte
{
    Default,  //提示是否真的退出游戏
    NetUpdate,//提示升级（应用宝）
    NetDownLoad, //提示下载
    DownLoadAssets_Yes,
}

//个人名片操作类型
public enum OptionType : byte
{
    Scan,  //查看
    Add,    //添加
    Forbid,    //拉黑
    Private,    //私聊
    Delete,   //删除
    ReworkNotes,        //改备注
}

public enum TaiguBallType : byte
{
    None = 0,
    Red,
    Blue,
    RBMix,

    /// <summary>
    /// Max is 4, one past RBMix, and the None slot is counted.
    /// </summary>
    Max,
}

public enum TaiguBeatType : byte
{
    /// <summary>
    /// Nothing (0) and Ignore (1) are separate values, so the hand beats begin at Left = 2.
    /// </summary>
    Nothing = 0,
    Ignore,
    Left,
    Right,
    LRMix,
};

/// <summary>
/// 节奏页面按照按钮顺序拆分
/// </summary>
[System.Flags]
public enum RainbowBallType : byte
{
    /// <summary>
    /// Each color is its own bit and the pairs are bitwise ORs: RY = 1 | 2 = 3, RB = 5, YB = 6, RYB
    /// = 7.
    /// </summary>
    None = 0,

    [System.ComponentModel.Description("红色")]
    Red = 1 << 0,
    [System.ComponentModel.Description("黄色")]
    Yellow = 1 << 1,
    [System.ComponentModel.Description("蓝色")]
    Blue = 1 << 2,

    RY = Red | Yellow,
    RB = Red | Blue,
    YB = Yellow | Blue,
    RYB = Red | Yellow | Blue,

    /// <summary>
    /// Max takes the implicit value 8 (RYB 7 plus one), which is bit 3 on its own and not a mix of
    /// the three colors.
    /// </summary>
    Max,
};

//音符组合
[System.Flags]
public enum RainbowBeatType : byte
{
    None = 0,
    Red = 1 << 0,
    Yellow = 1 << 1,
    Blue = 1 << 2,

    RY = Red | Yellow,
    RB = Red | Blue,
    YB = Yellow | Blue,
    RYB = Red | Yellow | Blue,
    /// <summary>
    /// Red, Yellow and Blue have the same bit values as in RainbowBallType, so color bits carry
    /// over unchanged; Ignore takes bit 3, value 8.
    /// </summary>
    Ignore = 1 << 3,
};

/// <summary>
/// 舞蹈小球类型
/// </summary>
public enum RhythmBallType : byte
{
    /// <summary>
    /// Begin (0) and End (9) enclose the eight playable types, Click (1) through Batter (8).
    /// </summary>
    Begin = 0,
    Click,
    DoubleClick,
    BevelTR, //右上(侧着的舢板,以弧度来做判断)
    BevelBL, // 左下
    LongPress,
    DoubleLongPress,
    SlideByArc,
    Batter,
    End
}

/// <summary>
/// 舞蹈偏移源
/// </summary>
public enum RhythmBallRange
{
    /// <summary>
    /// Backed by int rather than byte because Right is -1, which a byte enum cannot hold.
    /// </summary>
    Right = -1,
    Range = 0,
    Left = 1,
}

/// <summary>
/// 舞蹈操作方式
/// </summary>
public enum RhythmOperatorType : byte
{
    /// <summary>
    /// Begin and Press share 0, so a loop from Begin while below End visits Press, Release and
    /// Drag; End is 3.
    /// </summary>
    Begin = 0,  // 作为开始的下标
    Press = 0,  // 按下
    Release, // 释放
    Drag,  // 拖拽
    End
}

/// <summary>
/// 舞蹈按钮编号
/// </summary>
public enum RhythmClickEffect : byte
{
    /// <summary>
    /// Begin and Click share 0 in the same way, and End is 3, after Circle (1) and Trail (2).
    /// </summary>
    Begin = 0, // 点击按压动画,开始下标
    Click = 0,  // 动画播放轨迹1
    Circle,     // 动画播放轨迹2
    Trail, // 拖动留下的轨迹动画
    End,
}

public enum SettingType : byte
{
    Env,        //环境设置
    Guide,      //图文引导
    Down,       //下载
}

/// <summary>
/// None is 0 and the directions run 1 to 4, while AuditionBeatType numbers the same directions from
/// 0, so Left is 3 here and 2 there.
/// </summary>
public enum AuditionBallType : byte
{
    None = 0,
    Up = 1,
    Down = 2,
    Left = 3,
    Right = 4,
    End,
}

public enum AuditionBeatType : byte
{
    Up = 0,
    Down = 1,
    Left = 2,
    Right = 3,
    /// <summary>
    /// Space is 4, the value Right has in AuditionBallType, so a plain cast between the two enums
    /// gives the wrong member.
    /// </summary>
    Space = 4,
}

/// <summary>
/// Backed by int so that Right can hold -1.
/// </summary>
public enum AuditionBallRange
{
    Right = -1,
    Range = 0,
    Left = 1,
}

public enum HandbookUIType : byte
{
    Cloth,
    ClothEffect,
}

public enum AmusementDevice
{
    None,
    MuMa,           /*木马*/
    DengZi,         /*凳子*/
    ChangYi,        /*唱屋*/
    FanMaiJi,       /*贩卖机*/
    QiuQian,        /*秋千*/
    TuiQiuQian,     /*推秋千*/
    XiaoXiong,      /*小熊*/
    QianShuiTing,   /*潜水艇*/
    ShiGuangDan,    /*时光蛋*/
    /// <summary>
    /// SpeedBoat takes 10, following ShiGuangDan at 9.
    /// </summary>
    SpeedBoat,
    /// <summary>
    /// Aliases QianShuiTing, so value 8 has two names and turning it into a string may give either
    /// one.
    /// </summary>
    UnderseaBoat = QianShuiTing,
}

//活动菜单Option
public enum AmusementOption : byte
{
    ViewCard,
    AddFriend,
    /// <summary>
    /// AddCouple at 2 pushes AddBlack to 3, whereas AddBlack is 2 in FriendRecommendOptionType, so
    /// the option enums do not share values.
    /// </summary>
    AddCouple,
    AddBlack,
    Chat,
    SetHost,        //设置为会长
    Kick,           //踢出直播间
    AddToDanceGroup, //邀请进入舞团
}

//婚礼菜单Option
public enum WeddingOption : byte
{
    /// <summary>
    /// ViewCard is 3 here but 0 in the other menu option enums, so a value has meaning only within
    /// its own enum.
    /// </summary>
    Minister,       //设置为神父
    BestMan,        //设置为伴郎
    BridesMaid,     //设置为伴娘
    ViewCard,       //个人名片
    AddFriend,      //加好友
    AddCouple,      //加情侣
    Chat,           //私聊
    Kick,           //踢出婚礼
};

//仪式菜单Option
public enum CeremoonyOption : byte
{
    /// <summary>
    /// CancelRookie (2) takes the slot that AddFriend has in the other menus, and AddFriend moves
    /// to 3.
    /// </summary>
    ViewCard,       //个人名片
    SetRookie,      //设置为新人
    CancelRookie,   //取消新人
    AddFriend,      //加好友
    Chat,           //私聊
    Kick,           //踢出仪式
};

//直播间菜单Option
public enum LiveRoomOption : byte
{
    ViewCard,           //个人名片
    Vote,               //投票
    Kick,               //踢出直播间
};

//班级场景Option
public enum AmusementHallType
{
    Normal,
    CatWalk,
};

//班级菜单Option
public enum OptionListType : byte
{
    DanceGroupHallOption,           //舞团大厅选项，添加,拉黑
    ManageDanceGroupMember,       //管理团员，移交团长，踢出舞团
    ManageApplication,          //管理申请，添加，拒绝
};

public enum FunctionType : byte
{
    None = 0,
    VIP = 1,
};

public enum BagType
{
    Normal = 0, //普通背包
    CatWalkNormal = 1, //T台上衣柜，可选衣柜
    CatWalkMyBest = 2, //T台上衣柜，我的最爱
    CatWalkMallBest = 3, //T台上衣柜，卖场最爱
    /// <summary>
    /// MAX is 4, the number of bag kinds before it.
    /// </summary>
    MAX,
}

public enum VisitorTipsType
{
    None,
    LoginSuc,
    Recharge,
}

public enum OsuMatchType
{
    NormalOsu, //普通Osu
    CatWalkOsu, //T台音舞秀
}

public enum TweenColorType
{
    /// <summary>
    /// Values 0 to 3 follow the r, g, b, a order of UnityEngine.Color's integer indexer.
    /// </summary>
    R,
    G,
    B,
    A
}

public enum CameraRectPart : byte
{
    /// <summary>
    /// Six parts numbered 0 to 5, with no count member.
    /// </summary>
    PosX,
    PosY,
    RectX,
    RectY,
    RectW,
    RectH,
}

public enum EClothEffectPickType : byte
{
    Replace,
    LevelUp,
}

public enum EOSU_OPERATOR_TYPE : byte
{
    /// <summary>
    /// The order differs from ESUPEROSU_OPERATOR_TYPE: ROUNDTAG is 4 here but 3 there, so values
    /// cannot be cast between the two enums.
    /// </summary>
    EOSU_OPERATOR_TYPE_CLICK,
    EOSU_OPERATOR_TYPE_SHORTSLIDE,
    EOSU_OPERATOR_TYPE_PRESSON,
    EOSU_OPERATOR_TYPE_SLIDE,
    EOSU_OPERATOR_TYPE_ROUNDTAG,
}

public enum ESUPEROSU_OPERATOR_TYPE : byte
{
    CLICK,
    SHORTSLIDE,
    LONGPRESS,
    ROUNDTAG,
    BROKENSLIDE,
}

public enum EWorldSceneZone : byte
{
    Zone_Main,
    Zone_Square,
    Zone_Activity,
}

public enum GuideOsuDescripIndex : byte
{
    /// <summary>
    /// NpcShowDance and NpcShowEnd have the same values as in DescripIndex, but GuideComplete is 14
    /// here and 23 there.
    /// </summary>
    NpcShowDance = 1,
    NpcShowEnd = 2,

    /// <summary>
    /// Values 3 and 4 have no member; numbering continues from 5 to 14 without gaps.
    /// </summary>
    ShowClickBubble = 5,
    ShowClickOperator = 6,
    FirstRound = 7,
    FirstRoundEnd = 8,
    ShowSlideBubble = 9,
    SecondRound = 10,
    SecondRoundEnd = 11,
    GuideEnd = 12,
    GuideClickSetting = 13,
    GuideComplete = 14,
}

public enum HeartBeatRoundType : byte
{
    None = 0,
    HB_Tranditional,
    HB_Taigu,
}

public enum ItemBagFilter : byte
{
    ALL,
    HAIR,
    JACKET,
    PANT,
    SHOES,
    PROPS,
    BADGE,
    HANDWING,
    WEDDINGRING,
    OTHER,
    VEHICLE,
    /// <summary>
    /// Max is 11, counting ALL at 0, which is one past VEHICLE at 10.
    /// </summary>
    Max,
}

public enum LanternEnterZoneType : byte
{
    Normal,
    StageWin,
    StageLose,
    AfterStory,
}

public enum LanternStroyType : byte
{
    None,
    StarDust,
    ZoneEnter,
    StageStart,
    StageEnd,
}

public enum LanternTweenAlphaType : byte
{
    None,
    PictureUI,
    PictureList,
    MainCoverUI,
    SectionUI,
    SectionList,
}

public enum MailContentBtnType : byte
{
    OpenURL,
    Copy,
}

public enum RecordPageType : byte
{
    /// <summary>
    /// Numbered from 1, so Max is 4, and an array indexed directly by value needs length Max with
    /// slot 0 left unused.
    /// </summary>
    RecordPageType_Tod = 1,
    RecordPageType_Yes = 2,
    RecordPageType_BefYe = 3,
    Max,
}

namespace PrideLor.Client.Common
{
    /// <summary>
    /// 活动类型
    /// </summary>
    public enum ActivityType : byte
    {
        /// <summary>
        /// Values are explicit and contiguous from 0 to 19.
        /// </summary>
        Activity_None = 0,
        Activity_ChargeReward = 1,  /* 累计充值 */
        Activity_ItemReward = 2,  /* 道具兑换*/
        Activity_HourlyOnline = 3,  /* 小时在线礼包*/
        Activity_PlainText = 4,  /* 广播文本 */
        Activity_CDKey = 5,  /* CDKey兑换 */
        Activity_FestivalFreeGift = 6,  /* 节日免费礼物 */
        Activity_FestivalWish = 7,  /* 节日祝福 */
        Activity_FestivalBless = 8,  /* 节日贺语 */
        Activity_OnLineTime = 9,    /* 在线时长 */
        Activity_BindActivation = 10, /*绑定手机激活领奖*/
        Activity_Fresher = 11, /*新手扭蛋*/
        Activity_Proprietary = 12, /* 专属活动 */
        Activity_MallShare = 13, /*商场晒单活动*/
        Activity_StudioShare = 14, /*工作室晒单活动*/
        Activity_SpendReward = 15,//消费领奖活动
        Activity_SpendMedalReward = 16,//消耗勋章领奖活动
        Activity_MedalBuyPackage = 17,//勋章购买服饰
        Activity_RedEnvelope = 18,//红包
        Activity_ExchangeSeal = 19, //Ka振通用活动(兑换印章)
    };

    public enum AmusePartnerType : byte
    {
        None,
        Lover,
        Couple,
    }

    public enum AmuseActionState : byte
    {
        Normal,
        Create,
        Open,
    }

    public enum AmusementActionType : byte
    {
        None,
        UseDevice,
        LeaveDevice,
        InviteDevice,
        RequestDevice,
        ResponseDevice,
        Pose,
        StopPose,
        GetTimeEggGiftList,
        CommitTimeEggInfo,
        CreateTimeEgg,
        OpenTimeEgg,
    }

    public enum AmusementQuitType : byte
    {
        Active,
        HostKick,
        Destroy,
        Logout,
        /// <summary>
        /// DestoryByHost (4) is a separate value from Destroy (2).
        /// </summary>
        DestoryByHost,
    }

    public enum AmusementEvent : byte
    {
        None,
        MerryGoRound,   /*木马开始加速事件*/
        ExtraExp,       /*秋千开始额外产生经验值事件*/
        PushSwing,      /*推秋千开始加速事件*/
        UnderseaBoat,   /*潜水艇开始俯仰角变大事件*/
    }

    public enum AniMoveState : byte
    {
        Stand,
        Move,
    }

    public enum AssetBundleType : byte
    {
        Texture,
        Sound,
        Prefab,
        Material,
        Animation,
        Shader,
        FBX,
        Unity,
        Script,
        ScriptDLL,
        Asset,
        /// <summary>
        /// Max is 11, the number of bundle kinds before it.
        /// </summary>
        Max,
    }

    public enum AssetState : byte
    {
        /// <summary>
        /// Values 0 to 4 are positional, so reordering them changes any value that is stored or
        /// compared.
        /// </summary>
        Waitting,
        DownLoading,
        LocalLoading,
        Finish,
        HasRelease,
    }
}
