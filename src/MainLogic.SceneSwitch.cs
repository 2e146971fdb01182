/*
 * Clears the client's per-player and extra data holders and drives coroutine scene transitions
 * into the song room, live room, wedding outside and inside scenes, amusement area and catwalk. It
 * also handles server replies for box and package opening, VIP rewards and updates, and room-end
 * rewards. Each switch follows the same pattern: show the loading screen, destroy all UI, swap
 * animation sets, load a stage scene, attach a scene component to the current scene object, build
 * players, show UI, then hide the loading screen. Nested iterators are run to completion by
 * calling MoveNext in a loop and yielding one frame per inner step. Creating-room flags stay
 * raised while a scene is being built.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.MsgBox;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Common;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Amusement;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Tool;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.Chat;
using PrideLor.Client.Logic.Mail;
using PrideLor.Client.Logic.Quest;
using PrideLor.Client.Logic.Signin;
using PrideLor.Client.Logic.Charge;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Network.Music;
using PrideLor.Client.Network.SystemSetting;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Couple;
using PrideLor.Client.Network.Wedding;
using PrideLor.Client.Logic.Wedding;
using PrideLor.Client.Logic.Studio;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Network.Room;
using PrideLor.Client.Logic.Puzzle;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Logic.Lantern;
using PrideLor.Client.Logic.CoolDownData;
using PrideLor.Client.Network.Mall;
using PrideLor.Client.Data.PlayerAttr;
using PrideLor.Client.Logic.Mall;
using PrideLor.Client.Network.VIP;
using PrideLor.Client.Logic.VIP;
using PrideLor.Client.Network.ExchangeCode;
using PrideLor.Client.Network.TimeEgg;
using PrideLor.Client.Logic.TimeEgg;
using PrideLor.Client.Logic.Share;
using PrideLor.Client.Network.Divorce;
using PrideLor.Client.Logic.Divorce;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network.ShowGift;
using PrideLor.Client.Network.Catwalk;
using PrideLor.Client.Network.Tips;
using PrideLor.Client.Logic.Rank;
using PrideLor.Client.Logic.FeedBack;
using PrideLor.Client.Network.FeedBack;
using PrideLor.Client.Network.RegisterWindow;
using PrideLor.Client.Logic.GameSetting;
using PrideLor.Client.Logic.Friend.FriendBar;
using PrideLor.Client.Logic.Friend.BatFontControl;
using PrideLor.Client.Network.Chat;
using PrideLor.Client.Logic.Award;
using PrideLor.Client.Logic.Common;
using PrideLor.Client.Logic.Medal;
using PrideLor.Client.Network.Medal;
using PrideLor.Client.Logic.ObjectPosition;
using PrideLor.Client.Network.ObjectPosition;
using PrideLor.Client.Logic.Experience;
using PrideLor.Client.Logic.Activeness;
using PrideLor.Client.Network.Experience;
using PrideLor.Client.Network.Handbook;
using PrideLor.Client.Logic.Handbook;
using PrideLor.Client.Network.Movie;
using PrideLor.Client.Logic.Role;

//========================================================================================================================
/// <summary>
///逻辑管理类
/// </summary>
public partial class MainLogic : NetMonoBehaviour
{
    #region public methods

    /// <summary>
    /// 销毁主角色数据
    /// </summary>
    public static void DestroyMainPlayerData()
    {
        // Every call here is a synchronous static clear or destroy on a separate data holder, so
        // all per-player state is gone by the time the method returns. A new per-player cache that
        // is not added to this list keeps its contents after this runs.
        NewGuideData.ClearNewGuideStep();
        RoomData.DestroyRoom();
        FriendData.ClearFriendCache();
        ChatData.ClearChatCache();
        MailData.ClearMailCache();
        QuestData.ClearQuestCache();
        SigninData.ClearSigninCache();
        ReChargeCumulationData.ClearReChargeCache();
        ExtraExpData.ClearExtraExpCache();
        MsgBoxData.ClearMsgBoxCache();
        MyDanceGroupData.ClearDanceGroupCache();
        CoupleData.ClearCoupleCache();
        MyWeddingRoomData.DestroyRoom();
        FestivalData.ClearFestivalDataCache();

        StudioData.DestroyStudio();
        PuzzleData.ClearPuzzleCache();
        AmusementData.DestroyRoom();
        ClothGroupData.ClearClothGroupCache();
        FresherQuestData.ClearFresherQuestData();
        ChargeData.ClearChargeCache();
        LanternData.ClearLanternData();
        CoolDownData.ClearData();
        WorldCameraControl.ClearCache();
        TimeEggData.DestroyData();
        PrideLor.Client.Logic.Share.ShareData.DestroyData();
        MallSpecialData.ClearMallSpecialData();
        DivorceData.ClearDivorceCache();
        RankingData.ClearDatas();
        GameSettingData.ClearFeedbackCache();
        NoviceTeachData.DestroyData();
        FriendRecommendData.ClearFriendRecommendData();
        ActivenessData.ClearActivenessAllCache();
        MedalData.ClearAllMedalData();
        ObjectPositionData.ClearPositionData();
        ExperienceData.ClearData();
        DanceGroupCeremonyData.DestroyWholeRoom();
        HandbookData.DestroyData();
        CommonLogicData.DestroyCommonData();
        DanceGroupBigMamaData.DestroyWholeRoom();
		RoleData.ClearCache();
        DanceGroupFairyData.ClearAllData();
    }
    /// <summary>
    /// 销毁额外数据
    /// </summary>
    public static void DestroyExtraData()
    {
        // This second group is kept apart from DestroyMainPlayerData, so a caller can discard the
        // music board, media, system, mall commend and VIP data without touching the per-player
        // caches, and the reverse.
        CMusicInfoManager.MusicDataMgr.DestoryBoard();
        MediaPlayerData.DestroyMediaData();
        SystemManager.SysMgr.DestroySysData();
        CMallCommendData.DestroyData();
        VIPData.Instance.DestroyData();
    }
    #endregion
    /// <summary>
    /// 切换到歌舞房间界面
    /// </summary>    
    public IEnumerator SwitchToRoom()
    {
        // Inner iterators are pumped with MoveNext, and the outer coroutine yields null on each
        // step. Whatever an inner iterator yields (a WaitForSeconds or a nested IEnumerator) is
        // discarded, so it costs exactly one frame and is not waited on by Unity.
        IEnumerator itor = null;
        // A nonzero amusement room id means the player is still in an amusement room. That room is
        // quit and fully awaited before any room setup begins.
        if (AmusementData.m_RoomId != 0)
        {
            itor = AmusementData.QuitNormalAmusementRoom(0, 0, RoomQuitToOther.RQR_LoginSelectRole, false);
            while (itor.MoveNext())
            {
                yield return null;
            }

            CommonLogicData.MainPlayer.CurrentStyle = PlayerStyleType.World;
        }

        // This flag stays raised across the whole build and is cleared only once the scene,
        // players, curtain and UI are prepared. If the coroutine is stopped earlier, it is left
        // true.
        RoomData.IsCreatingRoom = true;
        // The loading screen is shown before UI teardown and scene loading, so those steps run
        // behind it. HideSwitching at the end removes it on every path through this method.
        itor = SwitchingControl.ShowSwitching(true, LoadingType.TransferRoom);
        while (itor.MoveNext()) yield return null;
        // The main player's UI role camera is destroyed before the old UI and scene go away.
        HidePlayer();

        itor = UIMgr.DestoryAllUIAsync();//遍历销毁界面和相关资源
        while (itor.MoveNext()) yield return null;

        // Stage animations are dropped and room-scene animations are loaded before the scene load
        // and player creation, so the new players can use them.
        AnimationLoader.ClearStageSceneAnimation();
        itor = AnimationLoader.LoadRoomSceneAnimation();
        while (itor.MoveNext()) yield return null;

        //场景加载逻辑
        itor = SceneLoader.LoadStageScene(RoomData.RoomSceneName());
        while (itor.MoveNext()) yield return null;

        // The scene component is attached only when a current scene behaviour exists. If there is
        // none, curScene stays null and the PlayerEnterScene step below is skipped.
        RoomScene curScene = null;
        if (CSceneBehaviour.Current != null)
        {
            curScene = CSceneBehaviour.Current.gameObject.AddComponent<RoomScene>();
        }

        // Players are created, then the curtain, then the room UI is prepared but not yet switched
        // to. The switch itself depends on the match check below.
        itor = RoomData.CreateAllRoomPlayer();
        while (itor.MoveNext()) yield return null;

        itor = RoomData.PrepareCurtain();
        while (itor.MoveNext()) yield return null;

        itor = UIMgr.PrepareUIAsync(UIFlag.ui_room);
        while (itor.MoveNext()) yield return null;

        if (curScene != null)
        {
            // SendMessage calls PlayerEnterScene on every component of that GameObject that
            // defines it, not only on RoomScene. It runs after players and UI exist.
            curScene.gameObject.SendMessage("PlayerEnterScene", true);
        }

        // The flag is cleared before the UI switch, so code that checks it during the switch sees
        // the room as built.
        RoomData.IsCreatingRoom = false;

        // While a match is in progress, the room UI switch, VIP sound and VIP enter effect are all
        // skipped. The loading screen is still hidden.
        if (!RoomData.HasInMatch)
        {
            itor = UIMgr.SwitchUIAsync(UIFlag.ui_room);
            while (itor.MoveNext()) yield return null;

            // The sound choice is driven by the current VIP validity flag and level held in
            // VIPData.
            RoomUI_Control.roomcontrol.PlayVIPSound(VIPData.Instance.VIPInfo.m_bValid, VIPData.Instance.VIPInfo.m_nLevel);
            PlayerBase pPlayer =CommonLogicData.MainPlayer;
            if (pPlayer != null)
            {
                itor = pPlayer.LoadVIPEnterRoomEffectAsync();
                while (itor.MoveNext()) yield return null;
            }
            else
            {
                // When there is no main player, only this error is logged. The coroutine still
                // goes on to hide the loading screen.
                Debug.LogError("MainLogic SwitchToRoom, NewPlayer can not be null.");
            }
        }

        SwitchingControl.HideSwitching();
    }

    /// <summary>
    /// 切换到直播歌舞房间界面
    /// </summary>
    /// <remarks>声名：内容与切换歌舞房间类似 ， 没有封装起来 ， 因为要与后续的更新同步 ， 公用类不好维护 。 </remarks>
    public IEnumerator SwitchToLiveRoom()
    {
        // Unlike SwitchToRoom, this variant does not leave an amusement room first, loads the
        // fixed CommonDef.ROOMSCENENAME scene, skips the curtain step, and uses the live-room UI
        // flag and LiveRoomUI_Ctrl for the VIP sound.
        RoomData.IsCreatingRoom = true;
        IEnumerator itor = SwitchingControl.ShowSwitching(true, LoadingType.TransferRoom);
        while (itor.MoveNext()) yield return null;

        HidePlayer();
 
        itor = UIMgr.DestoryAllUIAsync();//遍历销毁界面和相关资源
        while (itor.MoveNext()) yield return null;

        AnimationLoader.ClearStageSceneAnimation();
        itor = AnimationLoader.LoadRoomSceneAnimation();
        while (itor.MoveNext()) yield return null;

        //场景加载逻辑
        itor = SceneLoader.LoadStageScene(CommonDef.ROOMSCENENAME);
        while (itor.MoveNext()) yield return null;

        RoomScene curScene = null;
        if (CSceneBehaviour.Current != null)
        {
            curScene = CSceneBehaviour.Current.gameObject.AddComponent<RoomScene>();
        }

        // Players are created straight after the scene component is attached, then the live-room
        // UI is prepared before PlayerEnterScene is sent.
        itor = RoomData.CreateAllRoomPlayer();
        while (itor.MoveNext()) yield return null;

        itor = UIMgr.PrepareUIAsync(UIFlag.ui_liveroom);
        while (itor.MoveNext()) yield return null;

        if (curScene != null)
        {
            curScene.gameObject.SendMessage("PlayerEnterScene", true);
        }

        RoomData.IsCreatingRoom = false;

        // The same match rule applies here: during a match the live-room UI, VIP sound and enter
        // effect are skipped.
        if (!RoomData.HasInMatch)
        {
            itor = UIMgr.SwitchUIAsync(UIFlag.ui_liveroom);
            while (itor.MoveNext()) yield return null;

            LiveRoomUI_Ctrl.roomcontrol.PlayVIPSound(VIPData.Instance.VIPInfo.m_bValid, VIPData.Instance.VIPInfo.m_nLevel);
            PlayerBase Newplayer = CommonLogicData.MainPlayer;
            if (Newplayer != null)
            {
                itor = Newplayer.LoadVIPEnterRoomEffectAsync();
                while (itor.MoveNext()) yield return null;
            }
            else
            {
                Debug.LogError("MainLogic SwitchToLiveRoom, NewPlayer can not be null.");
            }
            
        }

        SwitchingControl.HideSwitching();
    }

    /// <summary>
    /// 退出房间
    /// </summary>
    public IEnumerator QuitFromRoom(RoomQuitType quitType, RoomQuitTo quitTo, uint nRoleID)
    {
        // Players' download progress bars are removed only when a room UI control exists. Then
        // RoomData.QuitRoom runs to completion with the caller's arguments passed through
        // unchanged.
        if (RoomUI_Control.roomcontrol != null)
        {
            RoomUI_Control.roomcontrol.DestoryAllPlayerDownLoadProgressBar();
        }
        IEnumerator itor = RoomData.QuitRoom(quitType, quitTo, nRoleID);
        while (itor.MoveNext()) yield return null;
    }

    /// <summary>
    /// 跳转到婚礼外场景
    /// </summary>
    public static IEnumerator SwitchToWeddingOutRoom(byte roomType)
    {
        // SwitchToWeddingInRoom polls this flag and does not start its own switch until the
        // outside build clears it below.
        MyWeddingRoomData.m_IsCreatingRoom = true;
        IEnumerator itor = SwitchingControl.ShowSwitching(true, LoadingType.TransferRoom);
        while (itor.MoveNext()) yield return null;
        itor = UIMgr.DestoryAllUIAsync();//遍历销毁界面和相关资源
        while (itor.MoveNext()) yield return null;

        // Room, stage, studio and guide animations are cleared, but wedding-outside animations are
        // not, before the wedding-outside set is loaded.
        AnimationLoader.ClearRoomSceneAnimation();
        AnimationLoader.ClearStageSceneAnimation();
        AnimationLoader.ClearStudioSceneAnimation();
        AnimationLoader.ClearGuideSceneAnimation();
        
        itor = AnimationLoader.LoadWeddingOutSceneAnimation();
        while (itor.MoveNext()) yield return null;

        // Only roomType 1 or 2 starts a scene load. For any other value, no scene is loaded and
        // the component and players are attached to whatever scene is current.
        if (roomType == 1)
        {
            itor = SceneLoader.LoadStageScene("stage_wedding_e_outside");
            while (itor.MoveNext()) yield return null;
        }
        else if (roomType == 2)
        {
            itor = SceneLoader.LoadStageScene("stage_wedding_e_outside_01");
            while (itor.MoveNext()) yield return null;
        }


        WeddingOutScene curScene = null;
        if (CSceneBehaviour.Current != null)
        {
            curScene = CSceneBehaviour.Current.gameObject.AddComponent<WeddingOutScene>();
        }

        // Players are built before PlayerEnterScene is called directly on the component, and
        // vehicles are checked only after that.
        itor = MyWeddingRoomData.CreateAllWeddingPlayer();
        while (itor.MoveNext()) yield return null;

        if (curScene != null)
        {
            curScene.PlayerEnterScene(true);
        }

        itor = MyWeddingRoomData.CheckAllWeddingPlayerVehicle();
        while (itor.MoveNext()) yield return null;

        // Once the wedding has started, the wedding room UI is not shown by this switch.
        if (!MyWeddingRoomData.m_StartWedding)
        {
            itor = UIMgr.ShowUIAsync(UIFlag.ui_weddingroom);
            while (itor.MoveNext()) yield return null;
        }
        // The flag is cleared only after the players, vehicles and optional UI are set up, which
        // releases the wait in SwitchToWeddingInRoom.
        MyWeddingRoomData.m_IsCreatingRoom = false;

        SwitchingControl.HideSwitching();
    }

    /// <summary>
    /// 跳转到婚礼内场景
    /// </summary>
    public static IEnumerator SwitchToWeddingInRoom(byte roomType)
    {
        // Music is stopped, WeddingStart is called and chat bubbles are hidden right away. The
        // method then waits one frame at a time while an outside-scene build is still running.
        MediaPlayerMgr.StopMusic();
        MyWeddingRoomData.WeddingStart();
        MyWeddingRoomData.HidePlayerChatBubble();
        while (MyWeddingRoomData.m_IsCreatingRoom)
        {
            yield return null;
        }

        IEnumerator itor = SwitchingControl.ShowSwitching(true, LoadingType.TransferRoom);
        while (itor.MoveNext()) yield return null;

        itor = UIMgr.DestoryAllUIAsync();//遍历销毁界面和相关资源
        while (itor.MoveNext()) yield return null;

        // Five animation sets are cleared, including the wedding-outside set. Unlike the outside
        // switch, no animation set is loaded afterwards.
        AnimationLoader.ClearRoomSceneAnimation();
        AnimationLoader.ClearStageSceneAnimation();
        AnimationLoader.ClearGuideSceneAnimation();
        AnimationLoader.ClearWeddingOutSceneAnimation();
        AnimationLoader.ClearStudioSceneAnimation();
        // The same roomType rule as the outside switch applies: only 1 or 2 load a scene.
        if (roomType == 1)
        {
            itor = SceneLoader.LoadStageScene("stage_wedding_e_inside");
            while (itor.MoveNext()) yield return null;
        }
        else if (roomType == 2)
        {
            itor = SceneLoader.LoadStageScene("stage_wedding_e_inside_01");
            while (itor.MoveNext()) yield return null;
        }

        if (CSceneBehaviour.Current != null)
        {
            WeddingInScene weddingScene = CSceneBehaviour.Current.gameObject.AddComponent<WeddingInScene>();
            if (weddingScene != null)
            {
                // The enter routine is an iterator on WeddingInScene. It is pumped frame by frame,
                // and the wedding-start UI is shown only after it finishes.
                itor = weddingScene.IEPlayerEnterScene(true);
                while (itor.MoveNext()) yield return null;
            }
        }
        itor = UIMgr.ShowUIAsync(UIFlag.ui_weddingstart);
        while (itor.MoveNext()) yield return null;

        // WeddingEnd pairs with WeddingStart at the top. It runs after the start UI is shown and
        // before the loading screen is hidden.
        MyWeddingRoomData.WeddingEnd();

        SwitchingControl.HideSwitching();
    }
    
    /// <summary>
    /// 跳转到舞区
    /// </summary>
    public static IEnumerator SwitchToAmusement()
    {
        // This parameterless overload forwards with isCatWalk false.
        IEnumerator itor = SwitchToAmusement(false);
        while (itor.MoveNext()) yield return null;
    }
    /// <summary>
    /// 舞区，跳转到猫步舞区
    /// </summary>
    public static void SwitchToCatWalkAmusement()
    {
        //请求猫步场景
        GameMsg_C2S_RequestMyDanceGroup msg = new GameMsg_C2S_RequestMyDanceGroup();
        msg.m_ClickPlace = 4;  //变更此协议以集中处理猫步的跳转逻辑
        // The request is sent, then a wait is started for the matching result message type. No
        // scene switch happens inside this method, and it returns immediately.
        NetworkMgr.SendMsg(msg);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_RequestMyDanceGroupResult);
    }
    /// <summary>
    /// 跳转到舞区
    /// </summary>
    /// <param name="isCatWalk"></param>
    public static IEnumerator SwitchToAmusement(bool isCatWalk)
    {
        IEnumerator itor = null;
        //先退出房间
        if (RoomData.RoomID != 0)
        {
            // A nonzero room id means the player is still in a song room. It is quit toward the
            // world, and the player's style is reset before the amusement build starts.
            itor = RoomData.QuitRoom(RoomQuitType.RQT_Normal, RoomQuitTo.RQ_WORLD, 0, false);
            while (itor.MoveNext()) yield return null;
            CommonLogicData.MainPlayer.CurrentStyle = PlayerStyleType.World;
        }

        // This flag stays raised until all players, vehicles, actions and events are applied
        // below.
        AmusementData.m_IsCreatingRoom = true;

        itor = SwitchingControl.ShowSwitching(true, LoadingType.TransferRoom);
        while (itor.MoveNext()) yield return null;

        itor = UIMgr.DestoryAllUIAsync();//遍历销毁界面和相关资源
        while (itor.MoveNext()) yield return null;

        AnimationLoader.ClearRoomSceneAnimation();
        AnimationLoader.ClearStageSceneAnimation();
        AnimationLoader.ClearStudioSceneAnimation();
        AnimationLoader.ClearGuideSceneAnimation();
        // The amusement area loads the same animation set as the wedding outside scene.
        itor = AnimationLoader.LoadWeddingOutSceneAnimation();
        while (itor.MoveNext()) yield return null;


        AmusementSceneData sceneInfo = null;
        // The lookup table is chosen by AmusementData.m_isCatWalk, not by the isCatWalk parameter,
        // which only reaches the UI call below. When no scene data is found, no scene is loaded
        // and the rest of the build runs on the current scene.
        if (AmusementData.m_isCatWalk)
        {//老表加入的7001是跨舞区
            sceneInfo = AmusementMgr.GetCrossLineAmusementSceneByID(AmusementData.m_SceneId);
        }
        else
        {
            sceneInfo = AmusementMgr.GetNoCrossLineAmusementSceneByID(AmusementData.m_SceneId);
        }
        if (null != sceneInfo)
        {
            itor = SceneLoader.LoadStageScene(sceneInfo.m_UnityName);
            while (itor.MoveNext()) yield return null;
        }

        AmusementScene curScene = null;
        //场景加载逻辑
        if (CSceneBehaviour.Current != null)
        {
            curScene = CSceneBehaviour.Current.gameObject.AddComponent<AmusementScene>();
        }

        // Players are created, the scene is told the player entered, and then vehicles are
        // checked. Each step depends on the one before it having run.
        itor = AmusementData.CreateAllAmusementPlayer();
        while (itor.MoveNext()) yield return null;

        if (curScene != null)
        {
            curScene.PlayerEnterScene(true);
        }

        itor = AmusementData.CheckAllAmusePlayerVehicle();
        while (itor.MoveNext()) yield return null;

        // Invite types, ordinary actions, catwalk actions, catwalk poses and then events are
        // applied synchronously. All of this finishes before the creating flag is cleared.
        AmusementData.SetAllDeviceInviteType();

        AmusementData.DoAllAmusementAction();
        AmusementData.DoAllCatWalkAmusementAction();
        AmusementData.DoAllCatWalkAmusementPose();

        AmusementData.DoAllAmusementEvent();

        AmusementData.m_IsCreatingRoom = false;

        // The isCatWalk parameter is handed to the amusement UI here.
        itor = UIMgr.ShowUIAsync(UIFlag.ui_amusementroom, isCatWalk);
        while (itor.MoveNext()) yield return null;

        SwitchingControl.HideSwitching();
    }

    /// <summary>
    /// 跳转到猫步
    /// </summary>
    public static IEnumerator SwitchToCatWalk()
    {
        IEnumerator itor = SwitchingControl.ShowSwitching(true, LoadingType.TransferRoom);
        while (itor.MoveNext()) yield return null;
        // The catwalk config text is loaded from the listed static data directories under the
        // CommonDef.s_CATWALKOSU name.
        TxtLoader txtLoader = new TxtLoader(CommonValue.StaDataDir, CommonValue.StaDataWWWDir, CommonValue.InStaDataDir, CommonValue.InStaDataWWWDir, CommonValue.NetStaDataDir, CommonDef.s_CATWALKOSU);
        itor = txtLoader.LoadTxtConfig();
        while (itor.MoveNext()) yield return null;
        // PrepareRoom is called before ReleaseTxtLoader, so it receives TxtBytes while the loader
        // still holds them.
        RoomData.PrepareRoom(true, 0, 0, SongMode.Osu, SongLevel.None, null, txtLoader.TxtBytes, 0);//除了速度和txt文件、isCatwalk，其他都无效
        txtLoader.ReleaseTxtLoader();
        txtLoader = null;
        itor = UIMgr.DestoryAllUIAsync();//遍历销毁界面和相关资源
        while (itor.MoveNext()) yield return null;

        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        if (null != mainPlayer)
        {
            // The main player is marked not to show for the catwalk scene. This is skipped when
            // there is no main player.
            mainPlayer.IsToShow = false;
        }

        // Only room-scene animations are cleared here, and no animation set is loaded before the
        // catwalk scene.
        AnimationLoader.ClearRoomSceneAnimation();
        itor = SceneLoader.LoadStageScene(CommonDef.CATWALK_PK_SCENENAME);
        while (itor.MoveNext()) yield return null;


        CatWalkScene catwalkScene = null;
        //场景加载逻辑
        if (CSceneBehaviour.Current != null)
        {
            catwalkScene = CSceneBehaviour.Current.gameObject.AddComponent<CatWalkScene>();
        }

        // The catwalk switching UI is shown only if it is not already up, so it is never shown
        // twice. The PK UI is shown after it.
        if (!UIMgr.IsUIShowing(UIFlag.ui_catwalkswitching))
        {
            itor = UIMgr.ShowUIAsync(UIFlag.ui_catwalkswitching);
            while (itor.MoveNext()) yield return null;
        }

        itor = UIMgr.ShowUIAsync(UIFlag.ui_catwalkpk);
        while (itor.MoveNext()) yield return null;


        if (catwalkScene != null)
        {
              // The next-round request goes out only after both catwalk UIs are shown, and only
              // when the scene component was attached.
              catwalkScene.SendGetNextRoundInfo();
        }

        SwitchingControl.HideSwitching();
    }
    /// <summary>
    /// In this file HidePlayer is called only by the two room switches. It does nothing when there
    /// is no main player.
    /// </summary>
    private static void HidePlayer()
    {
        PlayerBase p = CommonLogicData.MainPlayer;
        if (p != null)
        {
            p.DestroyUIRoleCamera();//切换场景前，禁用角色相机
            p = null;
        }
    }

    private void OnOpenBoxResult(GameMsgBase msg)
    {
        // A direct cast throws on a message of another type rather than giving null, so the null
        // check only guards against a null message.
        GameMSG_S2C_OpenBoxResult recmsg = (GameMSG_S2C_OpenBoxResult)msg;
        if (recmsg != null)
        {
            RewardWndParam param = new RewardWndParam();
            // With more than one box, the text uses the count and item name. For example, a count
            // of 3 gives the tip formatted with "3" and the name, or with a single space if the
            // item id is unknown. A count of 0 or 1 uses the single-box type and leaves m_str
            // unset.
            if (recmsg.m_Count > 1)
            {
                param.m_type = RewardWndType.OpenMutipleBox;
                CItemInfo info = ItemDataMgr.GetByID(recmsg.m_typeID);
                string itemName = " ";
                if (info != null)
                {
                    itemName = info.m_strName;
                }
                param.m_str = SystemTips.GetTipsContent("MutipleItemUse_UseSuc", string.Empty, recmsg.m_Count.ToString(), itemName);
            }
            else
            {
                param.m_type = RewardWndType.OpenBox;
            }
            param.m_PlayAni = true;
            param.m_rewards = recmsg.m_ItemList;
            // The reward window is queued through MsgBoxData instead of being opened directly.
            MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_reward, param, param.m_str);    
        }
    }

    private void OnOpenPackageResult(GameMsgBase msg)
    {
        // This follows the same count rule as OnOpenBoxResult, but gold coin and bound currency
        // from the message are also added to the reward.
        GameMSG_S2C_OpenPackageResult recmsg = (GameMSG_S2C_OpenPackageResult)msg;
        if (recmsg != null)
        {
            RewardWndParam param = new RewardWndParam();
            if (recmsg.m_Count > 1)
            {
                param.m_type = RewardWndType.OpenMutiplePackage;
                CItemInfo info = ItemDataMgr.GetByID(recmsg.m_typeID);
                string itemName = " ";
                if (info != null)
                {
                    itemName = info.m_strName;
                }
                param.m_str = SystemTips.GetTipsContent("MutipleItemUse_UseSuc", string.Empty, recmsg.m_Count.ToString(), itemName);
            }
            else
            {
                param.m_type = RewardWndType.OpenPackage;
            }
            param.m_PlayAni = true;
            param.AddMoney(Money_Type.GoldCoin, (uint)recmsg.m_Money);
            param.AddMoney(Money_Type.MBbind, (uint)recmsg.m_BindMCoin);
            param.m_rewards = recmsg.m_ItemList;
            MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_reward, param, param.m_str);    
        }
    }

    #region VIP
    /// <summary>
    /// 返回升至某级奖励物品及货币
    /// </summary>
    private void OnLevelUpReward(GameMsgBase msg)
    {
        GameMSG_S2C_LevelUpReward recmsg = (GameMSG_S2C_LevelUpReward)msg;
        if (recmsg != null)
        {
            // The reward comes from the local privilege table for the reported level, not from the
            // message. If the level has no entry, nothing is shown.
            CVIPPrivilegeInfo info = VIPData.Instance.GetVIPPrivilegeInfoByLevel(recmsg.m_nVIPLevel);
            if(info != null)
            {
                RewardWndParam param = new RewardWndParam();
                param.m_type = RewardWndType.VIPLevelUp;
                param.AddMoney(Money_Type.GoldCoin, (uint)info.m_nMoney);
                param.m_rewards = info.m_listItem;
                param.m_str = recmsg.m_nVIPLevel.ToString();
                // The reward is registered with ShowRewardsManage under the VIP function rather
                // than queued in MsgBoxData. m_str holds the level as text.
                ShowRewardsManage.RegistUI(UIFlag.ui_reward, FunctionType.VIP, param, true, MsgBoxInfoType.Message, param.m_str);
            }
        }
    }
    /// <summary>
    /// 此消息定义为系统主动发送，更新VIP信息（一般对应充值）
    /// </summary>
    private void OnUpdateVIPInfo(GameMsgBase msg)
    {
        GameMsg_S2C_UpdateVIPInfo recmsg = (GameMsg_S2C_UpdateVIPInfo)msg;
        if (recmsg != null)
        {
            // The stored VIP info is replaced as a whole. The refresh that follows pushes it onto
            // the main player and the room.
            VIPData.Instance.VIPInfo = recmsg.m_vipInfo;

            RefreshMainPlayerVIP();
        }
    }

    /// <summary>
    /// VIP状态信息
    /// </summary> 
    private void OnGetOpenVipFrom(GameMsgBase msg)
    {
        GameMsg_S2C_GetOpenVipFrom recmsg = (GameMsg_S2C_GetOpenVipFrom)msg;
        // One extra-reward request is sent for each entry in the list, so an empty list sends
        // nothing.
        for (int i = 0; i < recmsg.m_ListOpenVipFrom.Count; ++i )
        {
            GameMsg_C2S_RequestVipExtraReward msgModule = new GameMsg_C2S_RequestVipExtraReward();
            msgModule.m_nVipRewardType = recmsg.m_ListOpenVipFrom[i];
            NetworkMgr.SendMsg(msgModule);
        }
    }
    /// <summary>
    /// VIP额外奖励状态
    /// </summary> 
    private void OnGetVipExtraReward(GameMsgBase msg)
    {
        GameMsg_S2C_RequestVipExtraRewardRes recmsg = (GameMsg_S2C_RequestVipExtraRewardRes)msg;
        // An error type of 0 opens the VIP reward window. Any other value builds tip keys by
        // appending numbers: type 2 with error 3 gives "VipReward_Type_2", and that text is
        // inserted into "VipReward_Error_3".
        if(recmsg.m_nErrorType == 0)
        {
            string sTitle = SystemTips.GetTipsContent("RewardWithVip_Title");
            string sDesc = SystemTips.GetTipsContent("RewardWithVip_BecomeVip");
            byte nBtnMode = 4;
            RewardWithVipWndParam param = new RewardWithVipWndParam(sTitle, sDesc, nBtnMode);
            param.SetReward(recmsg.m_ListStudioReward);          
            UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, param);
        }
        else
        {
            string txtReason = SystemTips.GetTipsContent("VipReward_Type_" + recmsg.m_nVipRewardType.ToString());
            string txt = SystemTips.GetTipsContent("VipReward_Error_" + recmsg.m_nErrorType.ToString() , string.Empty , txtReason);
            TipsBoxMgr.ShowOKTipsBox(txt, null);
        }
    }
     //刷新Dancer的VIP头像 和 身上对场景的影响
    private void RefreshMainPlayerVIP()
    {
        // The VIP state is written to the player's attributes, then the icon and animation are
        // refreshed, then the room's record for the same role id is updated.
        PlayerBase player =  CommonLogicData.MainPlayer;
        if (player != null)
        {
            player.SetRoleAttrVIPInfo(VIPData.Instance.VIPInfo.m_bValid, VIPData.Instance.VIPInfo.m_nLevel);
            player.RefreshVIPIcon();
            player.RefreshVIPAnimation();
            RoomData.RefreshVIPInfo(player.RoleAttr.RoleID, VIPData.Instance.VIPInfo.m_bValid, VIPData.Instance.VIPInfo.m_nLevel);
        }
        else
        {
            Debug.LogError("MainLogic RefreshMainPlayerVIP, NewPlayer can not be null.");
        }
    }
    #endregion
    /// <summary>
    /// 返回房间结束奖励物品及货币
    /// </summary>
    private void OnGetRoomEndReward(GameMsgBase msg)
    {
        // The reward is only stored on RoomData, not shown here. Each message replaces any reward
        // stored earlier.
        GameMsg_S2C_RoomReward recmsg = (GameMsg_S2C_RoomReward)msg;
        RoomData.RoomEndReward = new RewardWndParam();
        RoomData.RoomEndReward.m_type = RewardWndType.RoomEndReward;
        RoomData.RoomEndReward.m_rewards = recmsg.m_RewardList;
    }

}

//========================================================================================================================
