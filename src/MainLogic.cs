using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Loader;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Outside;
using PrideLor.Client.Logic.Ress;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.Network;
using PrideLor.Client.Logic.Prefab;
using PrideLor.Client.Logic.Photo;
using PrideLor.Client.Logic.Share;
using PrideLor.Client.Logic.Wedding;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Lantern;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Mall;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.Chat;
using PrideLor.Client.Logic.TimeEgg;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.CoolDownData;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Experience;
using PrideLor.Client.Logic.MagicArray;
using PrideLor.Client.Logic.Vehicle;
using PrideLor.Client.Logic.Studio;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Network.Friend;
using PrideLor.Client.Network.Role;
using PrideLor.Client.Network.SystemSetting;
using PrideLor.Client.Network.Studio;
using PrideLor.Client.Network.Guide;
using PrideLor.Client.Network.MagicArray;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Amusement;
using PrideLor.Client.Network.EmotionAction;
using PrideLor.Client.Network.Security;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Tips.TipsBox;
using PrideLor.Client.Logic.Item;
using PrideLor.Client.Network.Auction;
using PrideLor.Client.Network.DanceGroup;
using UnityEngine;

public partial class MainLogic : NetMonoBehaviour
{
    private string s_CommonValueListener = CommonValueListener.RegistListener;
    static MainLogic s_MainLogic = null;

    bool hasRecMallData = false;
    bool hasRecBlackData = false;
    private float mUpdateLBSPosInterval;

    //设定福利活动开始引导强制进入福利的流程状态
    public static ProcGuide ProcGuideStep { get; set; }
    public static bool FirstEnterWorld { get; set; }
    public static bool FirstEnterMall { get; set; }
    public static bool FirstOpenPersonalBoard { get; set; }
    //这变量保存了用户是否已经创建了角色
    public static bool UnCreateRoleFlag { get; set; }

    static PrideLor.Client.Logic.Tips.CallBKNoData zb;

    protected override void Awake()
    {
        base.Awake();
        if (SystemSetting.IsLogFile())
        {
            RedirectionLog();
        }
        Debug.Log("--- " + s_CommonValueListener + " ---");

        s_MainLogic = this;
        DontDestroyOnLoad(gameObject);

        //初始化网络
        PrideLor.Client.Network.NetworkMgr.InitNetwork();
        _RegNetMsg();

        //加入消息监听
        AddMessengerListener();
        MainCoroutine.InitMainCoroutine();
        UICoroutine.InitUICoroutine();
        ClientResourcesMgr.InitGameLoader();
        GameSetting.gameSetting.InitGameSetting(gameObject, SystemSetting.IsShowFrame(), CommonDef.GAMESETTING_IDLE_VSYNC);

        if (SystemSetting.IsWWWDownLoadOpen)
        {
            WWWDownLoader.IgnoreDownLoad = false;
            if (PlayerSetting.AutoDownLoadNetWorkSetting == 0)
            {
                if (CommonValue.NetWorkType != NetworkType._Wifi)
                {
                    WWWDownLoader.IsShowTipsBox = true;

                }
                else
                {
                    WWWDownLoader.IsShowTipsBox = false;
                }
            }
            else
            {
                WWWDownLoader.IsShowTipsBox = false;
            }
            DownLoadControl.InitDownLoadControl();
            WWWDownLoaderConfig.IsDownLoadOpen = SystemSetting.IsWWWDownLoadOpen;
            ServerSetting.WWWDownLoadUrl = PAutoUpdateLogic.GetResDownLoadURL();
            WWWDownLoader.InitWWWDownLoader(ServerSetting.WWWDownLoadUrl, PAutoUpdateLogic.GetMemorySize());
        }

        PT_ThirdNoticer.InitThirdNoticer();
        AddThirdListerner();

        CommonLogicData.RegisteredUnityLogic(new UnityLogic());
    }

    void Start()
    {
        Debug.Log("----- Enter Game -----");
        if (SystemSetting.IsWWWDownLoadOpen)
        {
            DownLoadControl.StartDownloadConfig();
        }
        PCommonLogic.RegisterMessageCallback(OnMessageSinaWeibo);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        s_MainLogic = null;
        RemoveMessengerListener();
    }

    void OnApplicationQuit()
    {
        #region 释放资源
        UIMgr.DestoryAllUI();
        DestroyMainPlayerData();
        DestroyExtraData();
        SkinnLoader.releasedefaultSkins();
        BoneLoader.RelaeseAllBone();
        ModelLoader.ReleaseAllModel();
        ShaderLoader.ReleaseAllShader();
        UIAtlasLoader.ReleaseAllAtlas();
        AnimationLoader.ClearDanceAnimation();
        AnimationLoader.ClearGuideSceneAnimation();
        AnimationLoader.ClearRoomSceneAnimation();
        AnimationLoader.ClearWeddingOutSceneAnimation();
        AnimationLoader.ClearStageSceneAnimation();
        AnimationLoader.ClearWorldSceneAnimation();
        AnimationLoader.ClearStudioGroupAnimation();
        AnimationLoader.ClearStudioSingleAnimation();
        AnimationLoader.ClearRoleCreateAnimation();
        AnimationLoader.ClearHandbookPoseAnimation();
        AnimationLoader.ClearBigMamaSceneAnimation();
        #endregion

#if UNITY_ANDROID && !UNITY_EDITOR

        try
        {
            AndroidJNI.DeleteGlobalRef(GlobalValue.s_DBitmapClazz);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
#endif
    }

    #region 监听从其他项目传进来的消息
    private void AddMessengerListener()
    {
        Messenger<string>.AddListener("Item_BugReport", OnItem_BugReport);
        Messenger<string, string>.AddListener("AUCTION_BID_NOTICE", OnShowAuctionBidNotice);
        Messenger<string>.AddListener("OnNewRedEnvelopeNotice", NewRedEnvelopeNotice);

        Messenger<uint, byte>.AddListener("SYNC_VEHICLE_PASSENGER_ANIMATION", SyncVehiclePassengerAni);
        Messenger<Callback, Callback>.AddListener("DOWNLOAD_MOBILE_TIPSBOX", OnDownLoadTipBox);
    }

    private void RemoveMessengerListener()
    {
        Messenger<string>.RemoveListener("Item_BugReport", OnItem_BugReport);

        Messenger<string, string>.RemoveListener("AUCTION_BID_NOTICE", OnShowAuctionBidNotice);
        Messenger<string>.RemoveListener("OnNewRedEnvelopeNotice", NewRedEnvelopeNotice);

        Messenger<uint, byte>.RemoveListener("SYNC_VEHICLE_PASSENGER_ANIMATION", SyncVehiclePassengerAni);
        Messenger<Callback, Callback>.RemoveListener("DOWNLOAD_MOBILE_TIPSBOX", OnDownLoadTipBox);
    }

    //重定向日志输出
    private void RedirectionLog()
    {
        if (!Directory.Exists(CommonValue.LogDir))
        {
            Directory.CreateDirectory(CommonValue.LogDir);
        }
        string dir = CommonValue.LogDir + "DebugLog.txt";
        if (File.Exists(dir))
        {
            string newFileName = CommonValue.LogDir + "DebugLog_1.txt";
            if (File.Exists(newFileName))
            {
                File.Delete(newFileName);
            }
            File.Move(dir, newFileName);
            File.Delete(dir);
        }

        XQDebug.InitLogFile(dir);
        Application.RegisterLogCallback(XQDebug.HandleLog);
    }
    #endregion


    #region 接收第三方平台消息
    private void AddThirdListerner()
    {
        PCommonLogic.OnPackageDownloaded(OnPackageDownloaded);
        PCommonLogic.GetFeedbackData(GetFeedbackData);
        PCommonLogic.OnMessageLogout(OnMessageLogout);
    }

    private void RemoveThirdListerner()
    {
        PCommonLogic.RemoveAllMessageCallback();
    }
    #endregion

    #region 更新
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && ClientResourcesMgr.AlreadyInitRequiredRes) {
            OnPressEsc();
        }

        NetworkMgr.ProcessNetwork();

        if (AllActivityData.m_OnLineTimeInfo.m_CurTimeRemain > 0.0f)
        {
            AllActivityData.m_OnLineTimeInfo.m_CurTimeRemain -= Time.deltaTime;
        }

        if (MyDanceGroupData.m_MyGroupInfo.m_nLastDismissTime < (24 * 3600 * 7))
        {
            MyDanceGroupData.m_MyGroupInfo.m_nLastDismissTime += Time.deltaTime;
        }

        if (MyDanceGroupData.m_MyGroupInfo.m_nLastCancelDismissTime < 24 * 3600)
        {
            MyDanceGroupData.m_MyGroupInfo.m_nLastCancelDismissTime += Time.deltaTime;
        }

        if (MyWeddingRoomData.m_WeddingRoomId != 0 && MyWeddingRoomData.m_WeddingTimeRemain > 0.0f)
        {
            MyWeddingRoomData.m_WeddingTimeRemain -= Time.deltaTime;
        }

        if (StudioData.m_StudioId != 0 && StudioData.m_StudioTimeRemain > 0.0f)
        {
            StudioData.m_StudioTimeRemain -= Time.deltaTime;
        }

        if (FestivalData.m_XmasActivityTime > 0.0f)
        {
            FestivalData.m_XmasActivityTime -= Time.deltaTime;
            if (FestivalData.m_XmasActivityTime < 0.0f)
            {
                FestivalData.m_XmasActivityTime = 0.0f;
            }
        }

        //摩天轮计时
        if (AmusementData.m_EventDic.ContainsKey((byte)AmusementEventType.MerryGoRound))
        {
            AmusementEventParam_MerryGoRound param = (AmusementEventParam_MerryGoRound)AmusementData.m_EventDic[(byte)AmusementEventType.MerryGoRound];
            param.m_Duration += Time.deltaTime;
        }

        if (AmusementData.m_EventDic.ContainsKey((byte)AmusementEventType.PushSwing))
        {
            AmusementEventParam_PushSwing param = (AmusementEventParam_PushSwing)AmusementData.m_EventDic[(byte)AmusementEventType.PushSwing];
            param.m_Duration += Time.deltaTime;
        }

        if (AmusementData.m_EventDic.ContainsKey((byte)AmusementEventType.UnderseaBoat))
        {
            AmusementEventParam_UnderseaBoat param = (AmusementEventParam_UnderseaBoat)AmusementData.m_EventDic[(byte)AmusementEventType.UnderseaBoat];
            param.m_Duration += Time.deltaTime;
        }
        // 限时扭蛋数据更新
        TimeEggData.Update(Time.deltaTime);

        //LBS更新坐标
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LBS) && 
            PlayerSetting.m_SomePlayerSetting.ContainsKey(PlayerSettingType._LBS) &&
            PlayerSetting.m_SomePlayerSetting[PlayerSettingType._LBS] != 0)
        {
            mUpdateLBSPosInterval += Time.deltaTime;
            if (mUpdateLBSPosInterval > SystemManager.SysMgr.m_nUpdateLBSPosInterval)
            {
                mUpdateLBSPosInterval = 0;
                string posInfo = GetMainPlayerPosition();
                OnUpdateLocation(posInfo);
            }
        }

        // 跨服采晶石购买冷却时间
        if (LanternData.m_CrystalCountdown > 0.0f)
        {
            LanternData.m_CrystalCountdown -= Time.deltaTime;
            if (LanternData.m_CrystalCountdown < 0.0f)
                LanternData.m_CrystalCountdown = 0.0f;
        }

        PrideLor.Client.Logic.CoolDownData.CoolDownData.Update(Time.deltaTime);

        //更新剩余商城特惠个数倒计时
        MallSpecialData.UpdateCDTime(Time.deltaTime);

        //更新每日推荐朋友剩余倒计时
        FriendRecommendData.UpdateCDTime(Time.deltaTime);

        ShowRewardsManage.ShowUI(Time.deltaTime);

        //更新自动发送语音时间
        if (ChatData.CurrentState == AutoSpeechState.Speeching)
        {
            if (ChatData.SendNextSpeech)
            {
                PlayerBase mainPlayer = CommonLogicData.MainPlayer;
                if (mainPlayer != null && mainPlayer.RoleItem != null)
                {
                    ChatData.SendAutoSpeech(Time.deltaTime, ChatUI_Util.ItemExistChecking(32002u));
                }
            }
        }
        else if (ChatData.CurrentState == AutoSpeechState.Pause)
        {
            ChatData.AccumlateAutoSpeech(Time.deltaTime);
        }
        //更新每日能量值统计
        ExperienceData.OnUpdate(Time.deltaTime);
        //更新舞会派对CD时间
        DanceGroupCeremonyData.UpdateCDTime(Time.deltaTime);
        MagicArrayData.UpdateCDTime(Time.deltaTime);

        if (MyDanceGroupData.HasDanceGroup)
        {
            DanceGroupBigMamaData.SendBigMamaOpenChat(Time.deltaTime);
            DanceGroupBigMamaData.SendBigMamaSucChat(Time.deltaTime);
        }

        //猫步阶段控制
        CatWalkData.UpdateCatWalkTimeStage();
    }
    #endregion

    public static IEnumerator BackToWorld(UIFlag flag, BackToWorldData data)
    {
        string backTips = data.m_strTips;

        //显示转场
        IEnumerator itor = SwitchingControl.ShowSwitching(true, 100);
        while (itor.MoveNext())
        {
            yield return null;
        }

        //销毁UI
        itor = UIMgr.DestoryAllUIAsync();
        while (itor.MoveNext())
        {
            yield return null;
        }

        //隐藏引导箭头
        DynamicPrefabMgr.Instance.GuideArrow.DettachGuideArrow();

        //清除不必要的动作资源
        AnimationLoader.ClearRoomSceneAnimation();
        AnimationLoader.ClearStageSceneAnimation();
        AnimationLoader.ClearGuideSceneAnimation();
        AnimationLoader.ClearWeddingOutSceneAnimation();
        AnimationLoader.ClearStudioSceneAnimation();
        AnimationLoader.ClearBigMamaSceneAnimation();

        itor = SceneLoader.LoadStageScene("world_modify");
        while (itor.MoveNext())
        {
            yield return null;
        }

        if (CSceneBehaviour.Current != null)
        {
            WorldScene world = CSceneBehaviour.Current.gameObject.AddComponent<WorldScene>();
            world.gameObject.SendMessage("PlayerEnterScene", true);

            itor = world.InBuilding(flag);
            while (itor.MoveNext())
            {
                yield return null;
            }
            if (data.m_SecondFlagToWorld != null)
            {
                itor = UIMgr.ShowUIAsync(
                    data.m_SecondFlagToWorld.NextUIFlag,
                    data.m_SecondFlagToWorld.ExData);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }

        if (flag != UIFlag.ui_dancegroup_fairy &&
            backTips.Length > 0)
        {
            if (0u < data.m_nRoleID)
            {
                RoomKickInfo dataRoomKick = default(RoomKickInfo);
                dataRoomKick.m_nRoleID = data.m_nRoleID;
                dataRoomKick.m_strRoleName = data.m_strRoleName;
                dataRoomKick.m_bIsVIP = data.m_bIsVIP;
                dataRoomKick.m_nVIPLevel = data.m_nVIPLevel;

                itor = UIMgr.ShowUIAsync(UIFlag.ui_roomkick, dataRoomKick);
                while(itor.MoveNext())
                {
                    yield return null;
                }
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(backTips), null);
            }
        }

        //隐藏转场
        SwitchingControl.HideSwitching();

        //跨服行为
        if (flag == UIFlag.ui_lanternworld)
        {
            LanternData.RequestGoToLantern();
        }
        else if (flag == UIFlag.ui_dancegroup_fairy)
        {
            DanceGroupFairyData.RequestGoToFairy(data);
        }
    }

    void ReconnectLogin()
    {
        GameObject objLogin = GameObject.Find("LoginUI");
        if (objLogin != null)
        {
            objLogin.SetActive(false);
            GameObject.Destroy(objLogin);
        }
        DynamicPrefabMgr.Instance.LoginUI.ShowLoginUI();
    }

    public static IEnumerator PrepareLogin()
    {
        //显示转场
        IEnumerator itor = SwitchingControl.ShowSwitching(true, 100);
        while (itor.MoveNext())
        {
            yield return null;
        }

        if (PCommonLogic.PlatformID == Platform_Type.Internal)
        {
            //销毁UI
            itor = UIMgr.DestoryAllUIAsync();
            while (itor.MoveNext())
            {
                yield return null;

            }
            //重新加载主UI资源
            itor = ClientResourcesMgr.LoadUIResource();
            while (itor.MoveNext())
            {
                yield return null;
            }

            //加载公共UI
            itor = ClientResourcesMgr.LoadCommonUI();
            while (itor.MoveNext())
            {
                yield return null;
            }
            //显示自组织登录UI
            itor = UIMgr.ShowUIAsync(UIFlag.ui_ownlogin, null);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        else
        {
            //隐藏第三方平台界面
            GameObject thirdPlatformUI = GameObject.Find("UI_ThirdLogin");
            if (thirdPlatformUI != null)
            {
                GameObject.Destroy(thirdPlatformUI);
            }
            GameObject go = new GameObject();
            go.name = "UI_ThirdLogin";
            go.AddComponent<ThirdLoginControl>();
        }


        if (ThirdPlatformFlag.s_bTWSwitchPlayer)
        {
            PCommonLogic.SendSwitchAccountMessage();
        }

        //隐藏转场
        SwitchingControl.HideSwitching();
    }

    public static void ReportProcGuideStep()
    {
        NetworkMgr.SendMsg(new GameMsg_C2S_CompleteProcGuide()
        {
            m_nProcGuideStep = (byte)MainLogic.ProcGuideStep
        });
    }

    public static void SharePhoto(string filePath, string shareContent, string platform, string shareuiFlag)
    {
        if (string.IsNullOrEmpty(filePath))
        {
            Debug.LogWarning("Share other photo path is null.Please check it.");
            return;
        }        
        
        shareuiFlag += "&";
        shareuiFlag += ShareData.ExData;
        ShareData.ExData = string.Empty;

        PShareLogic.Share2MicroBlog(filePath, shareContent, platform, shareuiFlag);
    }

    public static void SharePhotoToWeixin(string filePath)
    {
        if (string.IsNullOrEmpty(filePath))
        {
            Debug.LogWarning("Share weixin photo path is null.Please check it.");
            return;
        }

        PShareLogic.Share2WeChat(filePath);
    }

    void OnDownLoadTipBox(Callback funOK, Callback funNO)
    {
        // 提示有新版本下载
        GameExitControl.ShowYesNoBox(GameExitBoxType.DownLoadAssets_Yes, funOK, funNO);
    }
}
