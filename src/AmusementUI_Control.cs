/*
 * Drives the in-room HUD for an amusement room in one of two modes, normal or catwalk, chosen by
 * the bool passed as window ExData when the window is shown. OnShowWnd runs InitRoom or
 * InitCatWalkRoom. Messenger events switch the layout between the room view and the device view.
 * Handlers registered in Start refresh labels, buttons and tip boxes from AmusementData when
 * server results arrive. Button handlers send client-to-server messages through NetworkMgr,
 * choosing the group-amuse or the plain amusement message by m_isCatWalk. m_PoseIndex,
 * m_ForbiddenInvite, m_CurUIType and m_nTeamID carry state between these calls.
 */
using UnityEngine;
using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Amusement;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Couple;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.Vehicle;
using PrideLor.Client.Logic.TimeEgg;
using PrideLor.Client.Logic.Couple;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Network.Vehicle;
using PrideLor.Client.Network.SystemSetting;
using PrideLor.Client.Network.TimeEgg;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic.CatWalk;
using Common = PrideLor.Client.Common;
using Data = PrideLor.Client.Data;

/// <summary>
/// UI window for the amusement room. Besides the Inspector references it owns the mode flag, the
/// pose cursor and the device-invite lock that the handlers below read and write.
/// </summary>
public class AmusementUI_Control : UIWnd {
    /// <summary>
    /// Tracks which layout is active. OnClickInviteBtn reads it to choose between the room invite
    /// list and a device invite list.
    /// </summary>
    public enum UIType : byte {
        Room = 0,
        Device,
    }

    #region Serializable Property
    [SerializeField]
    private ChatUI_HSCtrl chatUI_HSCtrl;

    [SerializeField]
    private Color32 m_RequestCoupleBtnCor = Color.white;

    [SerializeField]
    private Transform m_MediaPlayerDock;

    [SerializeField]
    private Transform m_MsgBoxDock;

    [SerializeField]
    private Transform m_PhotoCaptureDock;

    [SerializeField]
    private Camera[] m_UICameras;

    [SerializeField]
    private GameObject m_OnDeviceUI;

    [SerializeField]
    private GameObject m_OnCatWalkUI;

    [SerializeField]
    private GameObject m_OffDeviceUI;
    #endregion

    #region Serializable Property To Invite
    [SerializeField]
    private AmusementUI_Invite m_Invite;
    #endregion

    #region Serializable Property To Room Info
    [SerializeField]
    private AmusementUI_ChangeInfo m_RoomInfo;

    [SerializeField]
    private AmusementUI_GuestList m_GuestList;

    [SerializeField]
    private AmusementUI_OptionList m_OptionList;

    [SerializeField]
    private PlayMakerFSM m_FsmInvite;
    [SerializeField]
    private PlayMakerFSM m_FSM;

    [SerializeField]
    private BoxCollider m_GuestBlock;

    [SerializeField]
    private UILabel m_GuestCount;

    [SerializeField]
    private UILabel m_RoomID;

    [SerializeField]
    private UILabel m_RoomName;

    [SerializeField]
    private UISprite m_RoomLock;

    [SerializeField]
    private UIImageButton m_RoomBtn;

    [SerializeField]
    private UIImageButton m_RoomInviteBtn;

    [SerializeField]
    private UILabel m_RoomInviteBtnLab;

    [SerializeField]
    private UIImageButton m_DeviceInviteBtn;

    [SerializeField]
    private UILabel m_DeviceInviteBtnLab;

    [SerializeField]
    private Glob_FlyStateControl m_FlyStateCtrl;

    [SerializeField]
    private UIImageButton m_RequestCoupleBtn;

    [SerializeField]
    private UILabel m_RequestCoupleBtnLab;

    #endregion
    [SerializeField]
    private UILabel m_CurrentLine;

    [SerializeField]
    private UIImageButton m_RequestOpenSelfTimeEggBtn;

    [SerializeField]
    private TimeEggBtn_Ctrl m_TimeEggCtrl;

    [SerializeField]
    private Vehicle_StateControl m_VehicleControl;

    [SerializeField]
    private AmusementUI_RoomInfomation m_RoomInformation;

    [SerializeField]
    private GameObject m_BtnSwitch;

    [SerializeField]
    private Transform m_InfoGroup;

    /// <summary>
    /// Each non-null entry is activated when the window opens in catwalk mode and deactivated
    /// otherwise. m_arrObjHideInCatWalk below gets the inverse setting.
    /// </summary>
    [SerializeField]
    private GameObject[] m_arrObjShowInCatWalk;

    [SerializeField]
    private GameObject[] m_arrObjHideInCatWalk;

    /// <summary>
    /// Filled from the team cloth-group reply in OnCatWalkTeamData and released in OnHideWnd.
    /// </summary>
    [SerializeField]
    private CatWalkAmuseUI_HeadIconGroup m_CatWalkHeadIconGroup;

    /// <summary>
    /// Started by OnCatWalkSyncFightTimeRes once the server answers the fight-time request sent by
    /// InitCatWalkRoom.
    /// </summary>
    [SerializeField]
    private CatWalkAmuseUI_TimeCountDown m_CatWalkTimeCountDown;

    /// <summary>
    /// Team id from the catwalk backroom reply. OnCatWalkTeamData reads it, so it is only
    /// meaningful after OnCatWalkGetTeamIDRes has run; before that it stays 0.
    /// </summary>
    private uint m_nTeamID = 0;

    /// <summary>
    /// Scene ids compared with AmusementData.m_SceneId in OnStartPhotoCallback to choose which
    /// event name is reported when a photo starts.
    /// </summary>
    private const byte AMUSEMENT_MUMA = 1;
    private const byte AMUSEMENT_BEAR = 2;

    /// <summary>
    /// Set to Room by ChangeToRoomUI and to Device by ChangeToDeviceUI. Only OnClickInviteBtn reads
    /// it.
    /// </summary>
    private UIType m_CurUIType;

    /// <summary>
    /// Mode flag set from ExData in OnShowWnd. If a later show passes null ExData, the flag keeps
    /// its previous value. Every request that has both a group-amuse and a plain form branches on
    /// it.
    /// </summary>
    private bool m_isCatWalk = false;

    /// <summary>
    /// Index of the next pose OnClickActionBtn will request. It wraps to 0 at the pose count and is
    /// reset to 0 on every layout switch and on each stop-pose request.
    /// </summary>
    private int m_PoseIndex = 0;

    /// <summary>
    /// Set through the AMUSEMENT_CHANGE_DEVICE_INVITE_BUTTON message and cleared when the main
    /// player stops using an item (action type 2). While true, SetDeviceInviteBtn leaves the device
    /// invite button disabled.
    /// </summary>
    private bool m_ForbiddenInvite = false;

    #region Serializable Property End

    /// <summary>
    /// Subscribes to the same five Messenger events that OnDisable removes. Keep the two lists in
    /// step, or a disabled window keeps receiving layout events.
    /// </summary>
    protected override void OnEnable() {
        base.OnEnable();

        Messenger<BehaviourUIType>.AddListener("AMUSEMENT_CHANGE_TO_DEVICE_UI", ChangeToDeviceUI);
        Messenger.AddListener("AMUSEMENT_CHANGE_TO_ROOM_UI", ChangeToRoomUI);
        Messenger<List<int>, bool>.AddListener("AMUSEMENT_CHANGE_DEVICE_INVITE_BUTTON", ChangeDeviceInviteBtn);
        Messenger.AddListener("AMUSEMENT_REQUEST_STOP_POST", RequestStopPose);
        Messenger<bool>.AddListener("AMUSEMENT_CHANGE_ON_DEVICE_UI", ChangeOnDeviceUI);
    }

    /// <summary>
    /// Mirror of OnEnable. Each RemoveListener must name the same event string, signature and
    /// handler as its AddListener.
    /// </summary>
    protected override void OnDisable() {
        base.OnDisable();

        Messenger<BehaviourUIType>.RemoveListener("AMUSEMENT_CHANGE_TO_DEVICE_UI", ChangeToDeviceUI);
        Messenger.RemoveListener("AMUSEMENT_CHANGE_TO_ROOM_UI", ChangeToRoomUI);
        Messenger<List<int>, bool>.RemoveListener("AMUSEMENT_CHANGE_DEVICE_INVITE_BUTTON", ChangeDeviceInviteBtn);
        Messenger.RemoveListener("AMUSEMENT_REQUEST_STOP_POST", RequestStopPose);
        Messenger<bool>.RemoveListener("AMUSEMENT_CHANGE_ON_DEVICE_UI", ChangeOnDeviceUI);
    }


    // Overrid:
    public override void OnShowWnd(WndData wndData) {
        // Refreshes the small and horn chat lists so the screen chat shows current records as soon
        // as the window opens.
        ShowScreenChatWindow();

        // Add: Joystick control
        JoystickControl.Singletion.AddMoveCallBack(new JoystickControl.OnMoved(OnJoystickMoved));

        // ExData is cast straight to bool, so callers must pass a boxed bool or null. Null leaves
        // the mode unchanged.
        if (wndData.ExData != null) {
            m_isCatWalk = (bool)wndData.ExData;
        }

        // The visibility arrays are applied before the Init call so the mode-specific objects are
        // already in place when room data is written into them.
        for (int i = 0; i < m_arrObjShowInCatWalk.Length; i++) {
            if (m_arrObjShowInCatWalk[i] != null) {
                m_arrObjShowInCatWalk[i].SetActive(m_isCatWalk);
            }
        }
        for (int i = 0; i < m_arrObjHideInCatWalk.Length; i++) {
            if (m_arrObjHideInCatWalk[i] != null) {
                m_arrObjHideInCatWalk[i].SetActive(!m_isCatWalk);
            }
        }

        // The two init paths are exclusive: catwalk skips the photo dock, vehicle control, time
        // egg button and switch button, and asks the server for team and fight-time data instead.
        if (m_isCatWalk) {
            InitCatWalkRoom();
        } else {
            InitRoom();
        }

        // Base show runs last, after all child state has been prepared.
        base.OnShowWnd(wndData);
    }

    // Overrid:
    public override void OnHideWnd() {
        // Removes the joystick callback added in OnShowWnd. It builds a new delegate for the same
        // method on this instance, which compares equal to the one that was added.
        JoystickControl.Singletion.RemoveMoveCallBack(new JoystickControl.OnMoved(OnJoystickMoved));

        // Detaches the shared docks attached by ChangeToRoomUI, InitCatWalkRoom and InitRoom, so
        // they are not left parented to a hidden window.
        MediaPlayerMgr.DettachMedia();
        MsgBoxUI_BoxCtrl.DettachMsgBox();
        PhotoCaptureControl.DettachPhotoCapture();
        m_CatWalkHeadIconGroup.RelaseHeadIconGroup();

        // Releases the title background atlas using the same style lookup InitRoom used when it
        // applied the room colour.
        if (m_RoomInformation != null) {
            PrideLor.Client.Data.Transform.AmusementStyleInfo styleInfo = GetStyleInfo();
            if (styleInfo != null) {
                m_RoomInformation.ReleaseBackground(styleInfo.TitleBgAtlas);
            }
        }

        base.OnHideWnd();
    }


    //切换到房间
    private void ChangeToRoomUI() {
        // Room layout: the media player and message box are docked here. ChangeToDeviceUI detaches
        // them again. The pose cursor restarts from the first pose.
        m_CurUIType = UIType.Room;
        m_PoseIndex = 0;
        MediaPlayerMgr.AttachMedia(m_MediaPlayerDock);
        MsgBoxUI_BoxCtrl.AttachMsgBox(m_MsgBoxDock);
        m_OnDeviceUI.SetActive(false);
        m_OffDeviceUI.SetActive(true);
        // In catwalk mode only the catwalk panel is shown. The normal path also refreshes the time
        // egg animation and shows the vehicle control only when the Vehicle function switch is on.
        if (m_isCatWalk) {
            m_OnCatWalkUI.SetActive(true);
        } else {
            m_OnCatWalkUI.SetActive(false);
            m_OffDeviceUI.SetActive(true);

            m_TimeEggCtrl.ChangeTimeEggAni();
            if (SystemManager.SysMgr.GetFunctionState(Common.FunctionSwitch.Vehicle)) {
                m_VehicleControl.gameObject.SetActive(true);
                m_VehicleControl.CheckVehicleState();
            } else {
                m_VehicleControl.gameObject.SetActive(false);
            }
        }
    }

    //切换到设备
    void ChangeToDeviceUI(Common.BehaviourUIType behaviourUIType) {
        // Device layout: detaches the media and message-box docks and hides both room panels.
        // OnDeviceUI is shown, and the vehicle control hidden, only for OnDeviceUI. For
        // OneShotAniUI, and any other value, neither of those two changes is made.
        m_CurUIType = UIType.Device;
        m_PoseIndex = 0;
        MediaPlayerMgr.DettachMedia();
        MsgBoxUI_BoxCtrl.DettachMsgBox();
        m_OffDeviceUI.SetActive(false);
        m_OnCatWalkUI.SetActive(false);
        if (behaviourUIType == Common.BehaviourUIType.OnDeviceUI) {
            m_OnDeviceUI.SetActive(true);
            m_VehicleControl.gameObject.SetActive(false);
        } else if (behaviourUIType == Common.BehaviourUIType.OneShotAniUI) {
            return;
        }
    }

    void ChangeOnDeviceUI(bool show) {
        // Lets other code toggle the on-device panel without changing m_CurUIType or the pose
        // cursor.
        m_OnDeviceUI.SetActive(show);
    }

    //切换设备邀请按钮状态
    void ChangeDeviceInviteBtn(List<int> sceneItem, bool forbidden) {
        // Only acts when the affected scene items include the one the main player is on. For
        // example, a list of {3, 5} with m_MeItemIndex 5 updates the lock and rebuilds the button;
        // with m_MeItemIndex 4 nothing changes.
        if (sceneItem.Contains(AmusementData.m_MeItemIndex)) {
            m_ForbiddenInvite = forbidden;
            SetDeviceInviteBtn();
        }
    }

    //停止pose
    void RequestStopPose() {
        // Resets the pose cursor before sending, so the next action click starts again from pose
        // 0. Catwalk sends a cancel-posing message. Normal mode wraps a StopPose param in a
        // generic amusement action.
        m_PoseIndex = 0;
        if (m_isCatWalk) {
            GameMsg_C2S_GroupAmuse_CancelPosing msg = new GameMsg_C2S_GroupAmuse_CancelPosing();
            NetworkMgr.SendMsg(msg);
        } else {
            AmusementActionParam_StopPose param = new AmusementActionParam_StopPose();
            GameMsg_C2S_DoAmusementAction msg = new GameMsg_C2S_DoAmusementAction {
                m_ActionType = param.ActionType,
                m_Param = param
            };
            NetworkMgr.SendMsg(msg);
        }
    }

    public void RequestInviteDevice(uint roleID) {
        // Invites the given role onto the device the main player is using. OnClickInviteBtn also
        // calls it with the time egg partner's id.
        AmusementActionParam_Invite param = new AmusementActionParam_Invite();
        param.m_RoleID = roleID;
        GameMsg_C2S_DoAmusementAction msg = new GameMsg_C2S_DoAmusementAction {
            m_ActionType = param.ActionType,
            m_Param = param
        };
        NetworkMgr.SendMsg(msg);
    }

    public void RequestInvitePlayer(List<uint> inviteList) {
        // Copies the caller's ids into the message list. The server answers with
        // MSG_S2C_AmuseInvitePlayerSuc or ...Fail, handled by OnInvitePlayerSuc and
        // OnInvitePlayerFail.
        GameMsg_C2S_InviteAmusementPlayer msg = new GameMsg_C2S_InviteAmusementPlayer();
        msg.mInviteList.AddRange(inviteList);

        NetworkMgr.SendMsg(msg);
    }

    public void RequestChangeInfo(string newName, string newPwd) {
        // Success comes back as MSG_S2C_ChangeAmuseRoomInfoSuc. OnRefreshRoomInfo then redraws the
        // labels from AmusementData, not from this request.
        GameMsg_C2S_ChangeAmusementRoomInfo msg = new GameMsg_C2S_ChangeAmusementRoomInfo {
            m_NewName = newName,
            m_NewPwd = newPwd
        };

        NetworkMgr.SendMsg(msg);
    }

    public void RequestSetHost(uint roleID) {
        // The reply is handled by OnRefreshRoomHost on success and by OnChangeHostFail on failure.
        GameMsg_C2S_ChangeAmusementRoomHost msg = new GameMsg_C2S_ChangeAmusementRoomHost {
            m_NewHostID = roleID
        };

        NetworkMgr.SendMsg(msg);
    }

    public void RequestKickPlayer(uint roleID) {
        // Chooses the kick message by mode. Each mode's failure reply has its own handler
        // registered in Start.
        if (m_isCatWalk) {
            GameMsg_C2S_GroupAmuse_KickPlayer msg = new GameMsg_C2S_GroupAmuse_KickPlayer {
                m_nPlayerID = roleID
            };
            NetworkMgr.SendMsg(msg);
        }
        else {
            GameMsg_C2S_KickAmusementPlayer msg = new GameMsg_C2S_KickAmusementPlayer {
                m_RoleId = roleID
            };
            NetworkMgr.SendMsg(msg);
        }
    }

    public void RequestAddToDanceGroup(uint roleID)
    {
        // Passes straight through to MainLogic; no reply handler for it is registered in this
        // class.
        MainLogic.RequestAddToDanceGroup(roleID);
    }

    #endregion

    #region Procedure Event
    /// <summary>
    /// Registers every server reply this window reacts to. Several message types share one handler,
    /// for example both enter-player messages go to OnPlayerEnter, which rebuilds the guest list
    /// from AmusementData.
    /// </summary>
    private void Start() {

        // 服务器的房间相关的响应
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuitAmuseRoomFail, OnQuitNormalRoomFail);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_QuitRoomFail, OnQuitCatWalkRoomFail);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeAmuseRoomInfoSuc, OnRefreshRoomInfo);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeAmuseRoomInfoFail, OnChangeInfoFail);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmuseKickPlayerFail, OnKickPlayerFailNormal);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_KickPlayerFail, OnKickPlayerFailCatWalk);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmusePromoteHostSuc, OnRefreshRoomHost);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmusePromoteHostFail, OnChangeHostFail);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmuseInvitePlayerSuc, OnInvitePlayerSuc);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmuseInvitePlayerFail, OnInvitePlayerFail);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmuseEnterPlayer, OnPlayerEnter);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_EnterPlayer, OnPlayerEnter);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmuseQuitPlayer, OnNormalPlayerQuit);        
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_QuitPlayer, OnCatWalkPlayerQuit);        
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DoAmusementActionFail, OnDoActionFailNormal);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_DoDeviceFail, OnDoActionFailCatWalk);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DoAmusementActionSuc, OnDoActionSucNormal);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmusementEventNotic, OnAmusementEvent);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncRoleTimeEggInfo, OnSyncRoleTimeEggInfo);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeRoleNameResultNew, OnChangeName);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetRoleInfo, OnGetOtherPlayerInfo);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ReceiveCarpoolVehicle, OnReceiveCarpoolVehicle);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ReplyCarpoolVehicleRes, OnReplyCarpoolVehicle);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SwitchToRoomResult, OnSwitchToRoom);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_SyncFightTimeRes, OnCatWalkSyncFightTimeRes);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShowBackroom_GetTeamIDRes, OnCatWalkGetTeamIDRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestTeamClothGroupRes, OnCatWalkTeamData);
    }

    #endregion

    #region Callback Event
    private void OnStartPhotoCallback() {
        // Reports a distinct event name for scene ids 1 and 2; other scenes report nothing. It
        // then hides the scrolling announcement and stops every UI camera from rendering while the
        // photo capture runs.
        int sceneId = AmusementData.m_SceneId;
        if (sceneId == AMUSEMENT_MUMA) {
            GlobalFunc.SendUmengEventName("shikong_photo_muma");
        } else if (sceneId == AMUSEMENT_BEAR) {
            GlobalFunc.SendUmengEventName("shikong_photo_bear");
        }

        ChatUI_ScrollAnCtrl.Instance.ShowScorllAn(false);
        for (int i = 0, length = m_UICameras.Length; i < length; i++) {
            m_UICameras[i].enabled = false;
        }
    }

    void OnEndPhotoCallback() {
        // Undoes OnStartPhotoCallback: the announcement scroll is shown again and every UI camera
        // in m_UICameras is re-enabled.
        ChatUI_ScrollAnCtrl.Instance.ShowScorllAn(true);
        for (int i = 0, length = m_UICameras.Length; i < length; i++) {
            m_UICameras[i].enabled = true;
        }
    }

    private void ShowScreenChatWindow() {
        // Skipped silently when no chat controller is assigned.
        if (chatUI_HSCtrl != null) {
            chatUI_HSCtrl.smallChatRecord.RefreshSmallWindowList();
            chatUI_HSCtrl.hornChatRecord.RefreshHornWindowList();
        }
    }

    private void OnJoystickMoved() {
        // Any joystick movement cancels automatic movement of the main player and then stops the
        // current pose through RequestStopPose.
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        if (mainPlayer != null) {
            mainPlayer.MovementMotor.StopAutoMove();
        }
        RequestStopPose();
    }
    #endregion

    private void InitRoom() {
        // The photo dock and its start/end callbacks are attached only in normal mode. OnHideWnd
        // detaches it.
        PhotoCaptureControl.AttachPhotoCapture(m_PhotoCaptureDock, false, OnStartPhotoCallback, OnEndPhotoCallback, ShareUIFlag.None);
        // Sets the room layout first, then hides the invite, room-info and option panels that may
        // still be open from an earlier show.
        ChangeToRoomUI();
        m_Invite.gameObject.SetActive(false);
        m_RoomInfo.gameObject.SetActive(false);
        m_OptionList.HideObject();

        // Copies id, name, lock state and host authority into the information widget. The room
        // colour is applied only when a style entry exists for AmusementData.m_RoomColor.
        m_RoomInformation.UpdateRoomInfo(AmusementData.m_RoomId, AmusementData.m_RoomName);
        m_RoomInformation.UpdateRoomLock(AmusementData.m_HasPwd);
        m_RoomInformation.SetAuthority(AmusementData.m_IsHost);
        PrideLor.Client.Data.Transform.AmusementStyleInfo styleInfo = GetStyleInfo();
        if (styleInfo != null) {
            m_RoomInformation.ChangeRoomColor(styleInfo.TitleBgAtlas, styleInfo.TitleBgSprite);
        }

        if (m_FlyStateCtrl != null) {
            m_FlyStateCtrl.AttachFlyState();
        }

        if (SystemManager.SysMgr.GetFunctionState(Common.FunctionSwitch.Vehicle)) {
            m_VehicleControl.gameObject.SetActive(true);
            m_VehicleControl.CheckVehicleState();
        }
        else {
            m_VehicleControl.gameObject.SetActive(false);
        }

        // "D3" pads the id to at least three digits: room 7 shows as 007, room 1234 stays 1234.
        m_RoomID.text = AmusementData.m_RoomId.ToString("D3");
        m_RoomName.text = AmusementData.m_RoomName.ToString();
        // Guest label is current count over capacity, for example 3 guests in an 8-seat room shows
        // 3/8. OnClickGuestBtn, OnPlayerEnter and both quit handlers rebuild it the same way.
        m_GuestCount.text = AmusementData.m_GuestList.Count.ToString() + "/" + AmusementData.m_RoomCapacity.ToString();

        PlayerBase mainPlayerBase = CommonLogicData.MainPlayer;
        if (mainPlayerBase != null) {
            // Shows the current server line name. If no main player exists, the label is cleared
            // and an error is logged.
            m_CurrentLine.text = mainPlayerBase.RoleAttr.CurLineName;
        } else {
            m_CurrentLine.text = string.Empty;
            Debug.LogError("AmusementUI_Control InitRoom, NewPlayer can not be null.");
        }

        if (m_TimeEggCtrl != null) {
            bool show = false;
            // Shows the time egg button only if at least one SceneItem in the loaded scene has the
            // TimeEgg device id. The scan stops at the first match, and Init runs only when the
            // button is shown.
            SceneItem[] sceneList = FindObjectsOfType(typeof(SceneItem)) as SceneItem[];
            for (int index = 0; index < sceneList.Length; index++) {
                if (sceneList[index].DeviceID == (int)Common.DeviceID.TimeEgg) {
                    show = true;
                    break;
                }
            }
            m_TimeEggCtrl.gameObject.SetActive(show);

            if (show) {
                m_TimeEggCtrl.Init();
            }

        }

        // Runs last because SetSwitchBtn also shifts m_InfoGroup according to whether the switch
        // button is visible.
        SetSwitchBtn();
    }

    private void InitCatWalkRoom() {
        // Mirrors the catwalk branch of ChangeToRoomUI but never sets m_CurUIType, so the field
        // keeps whatever value it held before.
        m_PoseIndex = 0;
        MediaPlayerMgr.AttachMedia(m_MediaPlayerDock);
        MsgBoxUI_BoxCtrl.AttachMsgBox(m_MsgBoxDock);
        m_OnDeviceUI.SetActive(false);
        m_OffDeviceUI.SetActive(true);
        m_OnCatWalkUI.SetActive(true);

        m_Invite.gameObject.SetActive(false);
        m_RoomInfo.gameObject.SetActive(false);
        m_OptionList.HideObject();

        if (m_FlyStateCtrl != null) {
            m_FlyStateCtrl.AttachFlyState();
        }

        // Vehicles, the time egg button, the mode switch, the room button and the lock icon are
        // all hidden in catwalk mode.
        m_VehicleControl.gameObject.SetActive(false);
            
        m_RoomID.text = AmusementData.m_RoomId.ToString("D3");
        m_RoomName.text = AmusementData.m_RoomName.ToString();
        m_GuestCount.text = AmusementData.m_GuestList.Count.ToString() + "/" + AmusementData.m_RoomCapacity.ToString();

        // 请求暂存间信息
        GameMsg_C2S_TShowBackroom_GetTeamID msg = new GameMsg_C2S_TShowBackroom_GetTeamID();
        // Asks for the team id of this room. OnCatWalkGetTeamIDRes then requests the team's cloth
        // groups, so the head icons appear only after two round trips.
        msg.m_nRoomID = AmusementData.m_RoomId;
        NetworkMgr.SendMsg(msg);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_TShowBackroom_GetTeamIDRes);

        m_TimeEggCtrl.gameObject.SetActive(false);

        m_BtnSwitch.SetActive(false);
        m_RoomBtn.gameObject.SetActive(false);
        m_RoomLock.gameObject.SetActive(false);

        //请求场次时间
        GameMsg_C2S_TShow_SyncFightTime msgST = new GameMsg_C2S_TShow_SyncFightTime();
        NetworkMgr.SendMsg(msgST);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_TShow_SyncFightTimeRes);
 
    }

    private void SetDeviceInviteBtn() {
        // Starts from the disabled default, labelled with the invite-all text. It only becomes
        // enabled if the main player is on an item that allows invites, invites are not locked,
        // and nobody else is on that item.
        m_DeviceInviteBtn.isEnabled = false;
        m_DeviceInviteBtnLab.color = Color.white;
        m_DeviceInviteBtnLab.text = Data.Tips.SystemTips.GetTipsContent("Amusement_InviteAll");

        if (CSceneBehaviour.Current != null) {
            ISceneItem item = CSceneBehaviour.Current.GetSceneObjByIndex(AmusementData.m_MeItemIndex);

            if (item != null && !m_ForbiddenInvite && item.InviteType != (int)Common.InviteType.NotAllow) {
                List<uint> playerList = AmusementData.GetOtherPlayerOnItem(item.ItemIndex, AmusementData.m_MeInfo.m_RoleId);
                if (playerList.Count == 0) {
                    m_DeviceInviteBtn.isEnabled = true;

                    PlayerBase player = CommonLogicData.MainPlayer;
                    string tipsKey = string.Empty;
                    // Label key by invite type and main player sex. Same with a boy gives
                    // InviteBoy, Opposite with a boy gives InviteGirl. A missing main player
                    // counts as not a boy, so Same gives InviteGirl.
                    if (item.InviteType == (int)Common.InviteType.All) {
                        tipsKey = "Amusement_InviteAll";
                    } else if (item.InviteType == (int)Common.InviteType.Same) {
                        tipsKey = player != null && player.RoleAttr.IsBoy ? "Amusement_InviteBoy" : "Amusement_InviteGirl";
                    } else if (item.InviteType == (int)Common.InviteType.Opposite) {
                        tipsKey = player != null && player.RoleAttr.IsBoy ? "Amusement_InviteGirl" : "Amusement_InviteBoy";
                    }

                    // The time egg device overrides the invite key. With no egg info it reads
                    // CreateTimeEgg. With m_EndTime of 0 or less it reads OpenTimeEgg. A positive
                    // m_EndTime disables the button again.
                    if (item.DeviceID == (int)Common.DeviceID.TimeEgg) {
                        tipsKey = "Amusement_CreateTimeEgg";
                        TimeEggInfo timeEggInfo = TimeEggData.GetTimeEggByID(AmusementData.m_SceneId);
                        if (timeEggInfo != null) {
                            if(timeEggInfo.m_EndTime <= 0) {
                                tipsKey = "Amusement_OpenTimeEgg";
                            } else {
                                m_DeviceInviteBtn.isEnabled = false;
                                m_DeviceInviteBtnLab.color = Color.white;
                            }
                        }
                    }
        
                    // The label is written and the FSM gets its OnClick event only on the path
                    // where no other player is on the item; otherwise the disabled default stays.
                    m_DeviceInviteBtnLab.text = Data.Tips.SystemTips.GetTipsContent(tipsKey);
                    m_FsmInvite.SendEvent("OnClick");
                }
            }
        }
    }

    private void SetRequestCoupleBtn() {
        // Starts disabled and hidden. On an express-love device, when the player has no couple and
        // someone else shares the item, it enables the button and applies the configured label
        // colour.
        m_RequestCoupleBtn.isEnabled = false;
        m_RequestCoupleBtnLab.color = Color.white;
        m_RequestCoupleBtn.gameObject.SetActive(false);

        if (CSceneBehaviour.Current != null) {
            ISceneItem item = CSceneBehaviour.Current.GetSceneObjByIndex(AmusementData.m_MeItemIndex);
            if (item != null && item.SceneBehaviour.BehaviourID == Common.BehaviourID.PlayerExpressLoveOnDevice) {
                m_RequestCoupleBtn.gameObject.SetActive(true);
                if (!CoupleData.m_HasCouple) {
                    List<uint> playerList = AmusementData.GetOtherPlayerOnItem(AmusementData.m_MeItemIndex, AmusementData.m_MeInfo.m_RoleId);
                    if (playerList.Count > 0) {
                        m_RequestCoupleBtn.isEnabled = true;
                        m_RequestCoupleBtnLab.color = m_RequestCoupleBtnCor;
                    }
                }
            }
        }
        m_RequestCoupleBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Click_部分
    /// </summary>
    private void OnClickArrowBtn() {
        // Recomputes both device buttons when the arrow button is pressed.
        SetDeviceInviteBtn();
        SetRequestCoupleBtn();
    }

    private void OnClickBagBtn() {
        // Opens the item bag. UIID is passed twice as the caller ids for the new window.
        UIMgr.ShowUISync(Common.UIFlag.ui_itembag, UIID, UIID);
    }

    private void OnClickCatWalkReplay() {
        // Sends a record-count request. No handler for its reply is registered in this class.
        GameMsg_C2S_TShow_GetRecordListCount msg = new GameMsg_C2S_TShow_GetRecordListCount();
        NetworkMgr.SendMsg(msg);
    }

    private void OnClickMallBtn() {
        UIMgr.ShowUISync(Common.UIFlag.ui_mall, UIID, UIID);
    }
    /// <summary>
    /// Click_Invite
    /// </summary>
    private void OnClickInviteBtn() {
        // Opens the invite panel first. The time egg branches may close it again right away.
        m_Invite.gameObject.SetActive(true);

        if (m_CurUIType == UIType.Room) {
            m_Invite.InitRoomInviteList();
        } else if (m_CurUIType == UIType.Device) {
            if (CSceneBehaviour.Current != null) {
                ISceneItem item = CSceneBehaviour.Current.GetSceneObjByIndex(AmusementData.m_MeItemIndex);
                if (item != null) {
                    // Time egg: with an existing egg, the stored partner is invited directly if
                    // present in the room; otherwise a tip says the partner is absent. Without an
                    // egg the time egg invite list is shown.
                    if (item.DeviceID == (int)Common.DeviceID.TimeEgg) {
                        TimeEggInfo timeEggInfo = TimeEggData.GetTimeEggByID(AmusementData.m_SceneId);
                        if (timeEggInfo != null) {
                            PlayerBase player = AmusementData.GetAmusementPlayerById(timeEggInfo.m_CoupleRoleID);

                            if (player == null) {
                                m_Invite.gameObject.SetActive(false);
                                string tipsMid = Data.Tips.SystemTips.GetTipsContent("TimeEggRelation_Friend");
                                // The relation wording defaults to friend and switches to couple
                                // only when the egg partner is the player's current couple.
                                if (CoupleData.m_MyCoupleInfo.m_CoupleRoleId == timeEggInfo.m_CoupleRoleID) {
                                    tipsMid = Data.Tips.SystemTips.GetTipsContent("TimeEggRelation_Couple");
                                }
                                string tips = Data.Tips.SystemTips.GetTipsContent("TimeEgg_CoupleNoInRoom", string.Empty, tipsMid, timeEggInfo.m_CoupleRoleName);
                                TipsBoxMgr.ShowOKTipsBox(tips);
                            } else {
                                m_Invite.gameObject.SetActive(false);
                                RequestInviteDevice(timeEggInfo.m_CoupleRoleID);
                                TipsBoxMgr.ShowOKTipsBox(Data.Tips.SystemTips.GetTipsContent("TimeEgg_InviteOpenEggSuc"));
                            }
                        } else {
                            m_Invite.InitDeviceInviteTimeEggList();
                        }
                    } else if (item.InviteType == (int)Common.InviteType.All) {
                        m_Invite.InitDeviceInviteAllList();
                    } else if (item.InviteType == (int)Common.InviteType.Same) {
                        m_Invite.InitDeviceInviteSameSexList();
                    } else if (item.InviteType == (int)Common.InviteType.Opposite) {
                        m_Invite.InitDeviceInviteDiffSexList();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Click_Request Couple
    /// </summary>
    private void OnClickCoupleBtn() {
        // Uses the first other player on the same item as the couple request target and opens the
        // apply window with that guest's id and name.
        List<uint> playerList = AmusementData.GetOtherPlayerOnItem(AmusementData.m_MeItemIndex, AmusementData.m_MeInfo.m_RoleId);
        if (playerList.Count > 0) {
            AmusementPlayer player = AmusementData.GetAmusementGuestById(playerList[0]);
            CoupleApplyData data = new CoupleApplyData();
            data.m_RoleId = player.m_RoleId;
            data.m_RoleName = player.m_RoleName;
            UIMgr.ShowUISync(Common.UIFlag.ui_couple_apply, data);
        }
    }

    private void OnClickPasswordBtn() {
        // Opens the room name and password editor. Submitting it reaches RequestChangeInfo.
        m_RoomInfo.gameObject.SetActive(true);
        m_RoomInfo.InitChangeInfo();
    }

    private void OnClickCatWalkHistory() {
    }

    private void OnClickActionBtn() {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        // Ignored while the main player is missing, moving or on a vehicle. The early return also
        // leaves m_PoseIndex unchanged.
        if (mainPlayer == null || mainPlayer.MovementMotor.IsMoving || VehicleData.IsOnVehicle) {
            return;
        }

        // Bounds check against the pose table. Catwalk sends a bare posing message without the
        // pose id. Normal mode sends the pose id, narrowed to a byte.
        if (m_PoseIndex >= 0 && m_PoseIndex < AmusementMgr.GetAmusementPoseTotalCount()) {
            Data.Amusement.AmusementPoseData poseData = AmusementMgr.GetAmusementPoseByIndex(m_PoseIndex);
            if (poseData != null) {
                if (m_isCatWalk) {
                    GameMsg_C2S_GroupAmuse_Posing msg = new GameMsg_C2S_GroupAmuse_Posing();
                    NetworkMgr.SendMsg(msg);
                }
                else {
                    AmusementActionParam_Pose param = new AmusementActionParam_Pose();
                    param.m_PoseAniID = (byte)poseData.m_PoseID;

                    GameMsg_C2S_DoAmusementAction msg = new GameMsg_C2S_DoAmusementAction {
                        m_ActionType = param.ActionType,
                        m_Param = param
                    };

                    NetworkMgr.SendMsg(msg);
                }
            }
        }

        // Advances and wraps: with 4 poses, index 3 sends pose 3, then becomes 4 and resets to 0.
        // With 0 poses nothing is sent and the index stays 0.
        m_PoseIndex++;
        if (m_PoseIndex >= AmusementMgr.GetAmusementPoseTotalCount()) {
            m_PoseIndex = 0;
        }
    }

    private void OnClickGuestBtn() {
        m_GuestList.InitGuestList();
        // Rebuilds the guest list and the count label together so they agree.
        m_GuestCount.text = AmusementData.m_GuestList.Count.ToString() + "/" + AmusementData.m_RoomCapacity.ToString();
    }

    private void OnClickGuestItem(GameObject go) {
        if (go != null) {
            AmusementUI_GuestItem item = go.GetComponent<AmusementUI_GuestItem>();
            // The option list opens only for guest entries other than the main player's own.
            if (item != null && !PrideLor.Client.Logic.CommonLogicData.IsMainPlayer(item.m_GuestId)) {
                m_OptionList.ShowOptionList(item.transform, item.m_GuestInfo);
            }
        }
    }

    private void OnClickBlocking()
    {
        // Forwards the blocker click to the FSM as its OnClick event.
        m_FSM.Fsm.Event("OnClick");
    }

    private void OnBoardToShow()
    {
        // Only while the guest block is active: sends the FSM click and closes the option list.
        if(m_GuestBlock.gameObject.activeSelf)
        {
            m_FSM.Fsm.Event("OnClick");
            m_OptionList.HideObject();
        }
    }

    /// <summary>
    /// Click_退出
    /// </summary>
    private void OnClickBackBtn() {
        // Asks for confirmation first. DoLeaveRoom runs only on Yes.
        string tips = Data.Tips.SystemTips.GetTipsContent("Room_LeaveRoom");
        TipsBoxMgr.ShowYesNoTipsBox(tips, DoLeaveRoom);
    }

    private void DoLeaveRoom() {
        // Catwalk quits to the catwalk backstage and waits for either quit reply. Normal mode
        // sends its quit with hall Unknown and starts no wait; a failure reaches
        // OnQuitNormalRoomFail.
        if (m_isCatWalk) {
            GameMsg_C2S_GroupAmuse_QuitRoom msg = new GameMsg_C2S_GroupAmuse_QuitRoom {
                m_nQuitTo = RoomQuitTo.CatWalkBackStage
            };
            NetworkMgr.SendMsg(msg);
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GroupAmuse_QuitRoomSuc, GameMsgType.MSG_S2C_GroupAmuse_QuitRoomFail);
        }
        else {
            GameMsg_C2S_QuitAmusementRoom msg = new GameMsg_C2S_QuitAmusementRoom {
                m_HallId = RoomQuitToOther.Unknown
            };
            NetworkMgr.SendMsg(msg);
        }
    }

    private void OnClickStopBtn() {
        if (CSceneBehaviour.Current != null) {
            // Asks the current scene behaviour, by Unity SendMessage, to stop item use.
            // RequireReceiver makes Unity log an error if no component has that method.
            CSceneBehaviour.Current.gameObject.SendMessage("RequestStopUseAmusementItem", SendMessageOptions.RequireReceiver);
        }
    }

    #region Server Message Back
    // 离开房间失败
    private void OnQuitNormalRoomFail(GameMsgBase msg) {
        // Every failure handler below uses the server's m_strError as a tips key and shows the
        // looked-up text in an OK box.
        GameMsg_S2C_QuitAmusementRoomFail msgInfo = (GameMsg_S2C_QuitAmusementRoomFail)msg;

        string tips = Data.Tips.SystemTips.GetTipsContent(msgInfo.m_strError);
        TipsBoxMgr.ShowOKTipsBox(tips);
    }

    private void OnQuitCatWalkRoomFail(GameMsgBase msg) {
        GameMsg_S2C_GroupAmuse_QuitRoomFail msgInfo = (GameMsg_S2C_GroupAmuse_QuitRoomFail)msg;

        string tips = Data.Tips.SystemTips.GetTipsContent(msgInfo.m_strError);
        TipsBoxMgr.ShowOKTipsBox(tips);
    }
    // 修改信息失败
    private void OnChangeInfoFail(GameMsgBase msg) {
        GameMsg_S2C_ChangeAmusementRoomInfoFail msgInfo = (GameMsg_S2C_ChangeAmusementRoomInfoFail)msg;

        string tips = Data.Tips.SystemTips.GetTipsContent(msgInfo.m_strError);
        TipsBoxMgr.ShowOKTipsBox(tips);
    }

    private void OnKickPlayerFailCatWalk(GameMsgBase msg) {
        GameMsg_S2C_GroupAmuse_KickPlayerFail msgInfo = (GameMsg_S2C_GroupAmuse_KickPlayerFail)msg;

        string tips = Data.Tips.SystemTips.GetTipsContent(msgInfo.m_strError);
        TipsBoxMgr.ShowOKTipsBox(tips);
    }

    // 踢人失败
    private void OnKickPlayerFailNormal(GameMsgBase msg) {
        GameMsg_S2C_KickAmusementPlayerFail msgInfo = (GameMsg_S2C_KickAmusementPlayerFail)msg;

        string tips = Data.Tips.SystemTips.GetTipsContent(msgInfo.m_strError);
        TipsBoxMgr.ShowOKTipsBox(tips);
    }

    // 设置房主失败
    private void OnChangeHostFail(GameMsgBase msg) {
        GameMsg_S2C_ChangeAmusementRoomHostFail msgInfo = (GameMsg_S2C_ChangeAmusementRoomHostFail)msg;

        string tips = Data.Tips.SystemTips.GetTipsContent(msgInfo.m_strError);
        TipsBoxMgr.ShowOKTipsBox(tips);
    }

    // 邀请成功
    private void OnInvitePlayerSuc(GameMsgBase msg) {
        // Success carries nothing to read, so a fixed tip is shown.
        string tips = Data.Tips.SystemTips.GetTipsContent("Amusement_InviteSuc");
        TipsBoxMgr.ShowOKTipsBox(tips);
    }

    // 邀请失败
    private void OnInvitePlayerFail(GameMsgBase msg) {
        GameMsg_S2C_InviteAmusementPlayerFail msgInfo = (GameMsg_S2C_InviteAmusementPlayerFail)msg;

        string tips = Data.Tips.SystemTips.GetTipsContent(msgInfo.m_strError);
        TipsBoxMgr.ShowOKTipsBox(tips);
    }

    private void OnDoActionFailNormal(GameMsgBase msg) {
        GameMsg_S2C_DoAmusementActionFail msgInfo = (GameMsg_S2C_DoAmusementActionFail)msg;

        string tips = Data.Tips.SystemTips.GetTipsContent(msgInfo.m_strError);
        TipsBoxMgr.ShowOKTipsBox(tips);
    }

    private void OnDoActionFailCatWalk(GameMsgBase msg) {
        GameMsg_S2C_GroupAmuse_DoDeviceFail msgInfo = (GameMsg_S2C_GroupAmuse_DoDeviceFail)msg;

        string tips = Data.Tips.SystemTips.GetTipsContent(msgInfo.m_strError);
        TipsBoxMgr.ShowOKTipsBox(tips);
    }

    // 新玩家进入
    private void OnPlayerEnter(GameMsgBase msg) {
        // Shared by both enter messages. AmusementData already holds the new guest when this runs,
        // so only the list and count are redrawn.
        m_GuestList.InitGuestList();
        m_GuestCount.text = AmusementData.m_GuestList.Count.ToString() + "/" + AmusementData.m_RoomCapacity.ToString();
    }

    // 玩家离开
    private void OnNormalPlayerQuit(GameMsgBase msg) {
        GameMsg_S2C_QuitAmusementPlayer msgInfo = (GameMsg_S2C_QuitAmusementPlayer)msg;
        // If the departing player passed hosting to the main player, host controls are unlocked
        // and a tip announces it before the list is rebuilt.
        if (msgInfo.m_NewHostId == AmusementData.m_MeInfo.m_RoleId) {
            m_RoomBtn.gameObject.SetActive(true);
            m_RoomInviteBtn.isEnabled = true;
            TipsBoxMgr.ShowOKTipsBox(Data.Tips.SystemTips.GetTipsContent("Room_BeHost"));
        }

        m_GuestList.InitGuestList();
        m_GuestCount.text = AmusementData.m_GuestList.Count.ToString() + "/" + AmusementData.m_RoomCapacity.ToString();

        // A departure can free the shared device, so the invite and couple buttons are recomputed
        // after the guest list.
        SetDeviceInviteBtn();
        SetRequestCoupleBtn();
    }

    private void OnCatWalkPlayerQuit(GameMsgBase msg) {
        // Catwalk departures never change host controls; only the list, count and device buttons
        // are refreshed.
        m_GuestList.InitGuestList();
        m_GuestCount.text = AmusementData.m_GuestList.Count.ToString() + "/" + AmusementData.m_RoomCapacity.ToString();

        SetDeviceInviteBtn();
        SetRequestCoupleBtn();
    }

    private void OnRefreshRoomInfo(GameMsgBase msg) {
        // Reads the new state from AmusementData rather than the message. The lock icon follows
        // m_HasPwd.
        if (AmusementData.m_HasPwd) {
            m_RoomLock.gameObject.SetActive(true);
        } else {
            m_RoomLock.gameObject.SetActive(false);
        }
        m_RoomID.text = AmusementData.m_RoomId.ToString("D3");
        m_RoomName.text = AmusementData.m_RoomName.ToString();
    }

    private void OnRefreshRoomHost(GameMsgBase msg) {
        // Host gains the room button and room invite; others lose both, and the invite label is
        // reset to white.
        if (AmusementData.m_IsHost) {
            m_RoomBtn.gameObject.SetActive(true);
            m_RoomInviteBtn.isEnabled = true;
            TipsBoxMgr.ShowOKTipsBox(Data.Tips.SystemTips.GetTipsContent("Room_BeHost"));
        } else {
            m_RoomBtn.gameObject.SetActive(false);
            m_RoomInviteBtn.isEnabled = false;
            m_RoomInviteBtnLab.color = Color.white;
        }
    }

    private void OnDoActionSucNormal(GameMsgBase msg) {
        GameMsg_S2C_DoAmusementActionSuc msgInfo = (GameMsg_S2C_DoAmusementActionSuc)msg;
        // Action type 1 is item use. Only the main player's own item refreshes the buttons and the
        // time egg state.
        if (msgInfo.m_ActionType == 1) {
            AmusementActionParam_UseItem param = (AmusementActionParam_UseItem)msgInfo.m_Param;
            if (param.m_ItemIndex == AmusementData.m_MeItemIndex) {
                SetDeviceInviteBtn();
                SetRequestCoupleBtn();

                bool isInviter = param.m_bIsInviter;
                // m_bIsInviter describes the role in the message. When that role is someone else,
                // the flag is inverted for the main player: an inviter true from another player
                // means the main player is the invitee.
                if (!PrideLor.Client.Logic.CommonLogicData.IsMainPlayer(param.m_RoleID)) {
                    isInviter = !isInviter;
                }

                SetTimeEgg(isInviter);
            }
        } else if (msgInfo.m_ActionType == 2) {
            SetDeviceInviteBtn();
            SetRequestCoupleBtn();

            AmusementActionParam_StopUseItem param = (AmusementActionParam_StopUseItem)msgInfo.m_Param;
            if (PrideLor.Client.Logic.CommonLogicData.IsMainPlayer(param.m_RoleID)) {
                m_ForbiddenInvite = false;
            }
        } else if(msgInfo.m_ActionType == 5) {
            AmusementActionParam_Response param = (AmusementActionParam_Response)msgInfo.m_Param;
            if(!param.m_Accept) {
                TipsBoxMgr.ShowOKTipsBox(Data.Tips.SystemTips.GetTipsContent("TimeEgg_InviteeDeviceRefuse"));
            }
        }
    }

    private void SetTimeEgg(bool isInviter) {
        // Closes the invite panel and hides the open-alone button before deciding the time egg
        // state again.
        m_Invite.gameObject.SetActive(false);
        m_RequestOpenSelfTimeEggBtn.gameObject.SetActive(false);

        if (CSceneBehaviour.Current != null) {
            ISceneItem item = CSceneBehaviour.Current.GetSceneObjByIndex(AmusementData.m_MeItemIndex);
            if (item != null && item.DeviceID == (int)Common.DeviceID.TimeEgg) {
                TimeEggInfo timeEggInfo = TimeEggData.GetTimeEggByID(AmusementData.m_SceneId);

                List<uint> playerList = AmusementData.GetOtherPlayerOnItem(item.ItemIndex, AmusementData.m_MeInfo.m_RoleId);
                // Alone on the egg: with egg info the open-alone button is offered; without it, an
                // inviter gets a tip listing the creation cost.
                if (playerList.Count == 0) {
                    if (timeEggInfo != null) {
                        m_RequestOpenSelfTimeEggBtn.gameObject.SetActive(true);
                    } else if(isInviter) {

                        List<PrideLor.Client.Network.RewardItemElem> costList = TimeEggData.GetCostList();
                        string costTxt = string.Empty;
                        string gap = Data.Tips.SystemTips.GetTipsContent("TimeEgg_CostGap");
                        string costItemTxt = string.Empty;
                        int nCount = 0;
                        // Joins cost entries with the gap text, skipping items missing from
                        // ItemDataMgr. For two known items the result is first + gap + second,
                        // because the gap is added only once nCount is nonzero.
                        for(int i = 0; i < costList.Count; i++) {
                            Data.Item.CItemInfo itemInfo = Data.StaticData.ItemDataMgr.GetByID(costList[i].m_nItemID);
                            if(itemInfo != null) {
                                costItemTxt = Data.Tips.SystemTips.GetTipsContent("TimeEgg_CostItemCount", string.Empty, costList[i].m_nCount.ToString(), itemInfo.m_strName);
                                if(nCount != 0) {
                                    costTxt += gap;
                                }
                                costTxt += costItemTxt;
                                nCount++;
                            }
                        }
                        // With no known cost item, a generic time egg tip is shown instead of the
                        // cost list.
                        if(nCount > 0) {
                            string tips = Data.Tips.SystemTips.GetTipsContent("TimeEgg_CostItemTips", string.Empty, costTxt);
                            TipsBoxMgr.ShowOKTipsBox(tips);
                        } else {
                            TipsBoxMgr.ShowOKTipsBox(Data.Tips.SystemTips.GetTipsContent("TimeEgg_UseTimeEggTips"));
                        }
                    }
                } else if(timeEggInfo == null) {
                    EggParam param = new EggParam();
                    param.m_nRoleID = playerList[0];
                    param.m_bIsInviter = isInviter;
                    AmusementPlayer guest = AmusementData.GetAmusementGuestById(param.m_nRoleID);
                    if (guest != null) {
                        param.m_CoupleName = guest.m_RoleName;
                        param.m_CoupleSex = (Common.Sex_Type)guest.m_RoleSex;
                    }

                    UIMgr.ShowUISync(Common.UIFlag.ui_timeeggsetting, param);
                }
            }
        }
    }

    private void OnAmusementEvent(GameMsgBase msg){
        GameMsg_S2C_AmusementEventNotic msgInfo = (GameMsg_S2C_AmusementEventNotic)msg;
        // Closes the invite panel only when the event id matches AmusementMachine and the main
        // player's own item is that machine.
        if (msgInfo.m_EventID == (uint)Common.DeviceID.AmusementMachine) {
            if (CSceneBehaviour.Current != null) {
                ISceneItem item = CSceneBehaviour.Current.GetSceneObjByIndex(AmusementData.m_MeItemIndex);
                if (item != null && item.DeviceID == (int)Common.DeviceID.AmusementMachine){
                    m_Invite.gameObject.SetActive(false);
                }
            }
        }
    }

    private void OnSyncRoleTimeEggInfo(GameMsgBase msg) {
        // Time egg data changed: re-initialises the egg button, then recomputes both device
        // buttons, which read TimeEggData.
        if (m_TimeEggCtrl != null) {
            m_TimeEggCtrl.Init();
        }
        SetDeviceInviteBtn();
        SetRequestCoupleBtn();
    }

    private void OnClickOpenEggAloneBtn() {
        // Confirmation first; OpegEggAloneBk sends the request only on Yes.
        TipsBoxMgr.ShowYesNoTipsBox(Data.Tips.SystemTips.GetTipsContent("TimeEgg_OpenEggAlone"), OpegEggAloneBk);
    }

    private void OpegEggAloneBk() {
        GameMsg_C2S_DoAmusementAction msg = new GameMsg_C2S_DoAmusementAction();
        AmusementActionParam_OpenTimeEgg param = new AmusementActionParam_OpenTimeEgg();
        // Sends the open-egg action with the ALONE type cast to a byte.
        param.m_bOpenType = (byte)Common.TimeEggType.ALONE;
        msg.m_ActionType = param.ActionType;
        msg.m_Param = param;
        NetworkMgr.SendMsg(msg);
    }

    private void OnChangeName(GameMsgBase msg) {
        // A rename reply only redraws the guest list so names show current values.
        m_GuestList.InitGuestList();
    }
    #endregion
    private void OnGetOtherPlayerInfo(GameMsgBase msg) {
        // Passes the reply straight to GlobalFunc.GetOtherPlayerInfo.
        GlobalFunc.GetOtherPlayerInfo(msg);
    }

    private void OnReceiveCarpoolVehicle(GameMsgBase msg) {
        // A carpool invite is queued only if every check passes: no transform cloth on the main
        // player, item index 0 (not on a device), and not already on a vehicle.
        bool back = true;
        PlayerBase player = CommonLogicData.MainPlayer;
        if (player != null && player.RoleItem != null && player.RoleItem.HasTransformCloth())
        {
            back = false;
        }
        if (AmusementData.m_MeItemIndex != 0)
        {
            back = false;
        }
        if (VehicleData.IsOnVehicle)
        {
            back = false;
        }
        if (back)
        {
            GameMsg_S2C_ReceiveCarpoolVehicle pMsg = (GameMsg_S2C_ReceiveCarpoolVehicle)msg;
            Common.VehicleInviteInfo payload = new Common.VehicleInviteInfo();
            payload.m_nVehicleID = pMsg.m_nVehicleID;
            payload.m_nInviteID = pMsg.m_nInviterID;
            payload.m_strInviteName = pMsg.m_strInviterName;
            payload.m_nSceneID = pMsg.m_nSceneID;
            // The invite is not shown at once. It is queued as a message-box entry that opens the
            // vehicle receive window with this payload.
            PrideLor.Client.Logic.MsgBox.MsgBoxData.AddMsg(PrideLor.Client.Logic.MsgBox.MsgBoxInfoType.Message, Common.UIFlag.ui_vehiclereceive, payload, pMsg.m_strInviterName);
        }
    }

    private void OnReplyCarpoolVehicle(GameMsgBase msg) {
        GameMsg_S2C_ReplyCarpoolVehicleRes pMsg = (GameMsg_S2C_ReplyCarpoolVehicleRes)msg;
        // Any non-success code becomes a tips key by appending its number, for example code 3
        // looks up Vehicle_ReplyCarpoolRes_3.
        if (pMsg.m_nErrorType != (uint)PrideLor.Client.Common.VehicleErrorType.Success)
        {
            PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Vehicle_ReplyCarpoolRes_" + pMsg.m_nErrorType));
        }
    }

    private PrideLor.Client.Data.Transform.AmusementStyleInfo GetStyleInfo() {
        // Style entry keyed by the room colour. InitRoom and OnHideWnd both use it, and either may
        // get null.
        return TransfomrInfoMgr.GetStyleInfo(AmusementData.m_RoomColor);
    }

    private void OnClickBtnSwitch() {
        // Does nothing when the room has no cloth effect transform id; otherwise it asks for
        // confirmation before switching modes.
        if (AmusementData.m_ClothEffectTransformID == 0) {
            return;
        }

        string tips = Data.Tips.SystemTips.GetTipsContent("AmusementRoom_SwitchMode");
        TipsBoxMgr.ShowYesNoTipsBox(tips, OnClickSwitchToRoom);
    }

    //我的模式-->切换到房间模式
    private void OnClickSwitchToRoom() {
        // Sends the client OS code with the switch request. The result arrives in OnSwitchToRoom.
        GameMsg_C2S_SwitchToRoom msg = new GameMsg_C2S_SwitchToRoom {
            m_PhoneOS = (byte)Common.CommonValue.PhoneOS
        };
        NetworkMgr.SendMsg(msg);
    }

    private void SetSwitchBtn() {
        // The switch button appears only for the host of a room with a nonzero cloth effect
        // transform id. The info group then moves left 60 units to make room, or returns to x 0.
        bool show = AmusementData.m_ClothEffectTransformID != 0;
        show &= AmusementData.m_IsHost;
        m_BtnSwitch.SetActive(show);

        //moveinfo
        Vector3 info = m_InfoGroup.localPosition;
        if (show) {
            info.x = -60f;
        } else {
            info.x = 0f;
        }
        m_InfoGroup.localPosition = info;
    }

    private void OnSwitchToRoom(GameMsgBase msg) {
        GameMsg_S2C_SwitchToRoomResult msgInfo = msg as GameMsg_S2C_SwitchToRoomResult;
        // A nonzero code becomes a tips key, for example code 2 gives
        // Room_SwitchToAmusementError_2. A zero code shows nothing.
        if (msgInfo.m_ErrorCode != 0) {
            TipsBoxMgr.ShowOKTipsBox(Data.Tips.SystemTips.GetTipsContent("Room_SwitchToAmusementError_" + msgInfo.m_ErrorCode.ToString()));
        }
    }

    private void OnCatWalkSyncFightTimeRes(GameMsgBase msg) {
        // The countdown is started without reading the reply; a missing countdown reference is
        // logged as an error.
        if (m_CatWalkTimeCountDown != null) {
            m_CatWalkTimeCountDown.InitTimeCountDown();
        } else {
            Debug.LogError("AmusementUI_Control OnCatWalkSyncFightTimeRes, m_CatWalkTimeCountDown can not be null.");
        }
    }

    private void OnCatWalkGetTeamIDRes(GameMsgBase msg) {
        GameMsg_S2C_TShowBackroom_GetTeamIDRes msgInfo = (GameMsg_S2C_TShowBackroom_GetTeamIDRes)msg;
        // Stores the team id before requesting its cloth groups, because OnCatWalkTeamData looks
        // the profiles up by this field.
        m_nTeamID = msgInfo.m_nTeamID;

        GameMsg_C2S_TShow_RequestTeamClothGroup msgSend = new GameMsg_C2S_TShow_RequestTeamClothGroup();
        msgSend.m_listTeams = new List<uint>();
        msgSend.m_listTeams.Add(m_nTeamID);
        NetworkMgr.SendMsg(msgSend);
    }

    private void OnCatWalkTeamData(GameMsgBase msg) {
        GameMsg_S2C_TShow_RequestTeamClothGroupRes msgInfo = (GameMsg_S2C_TShow_RequestTeamClothGroupRes)msg;
        if(msgInfo.m_eResult == ETShowRequestTeamClothGroupRes.ETShowRequestTeamClothGroupRes_Succeed) {
            // Builds two parallel lists, where the id and sex at the same index belong to one team
            // member, and hands them to the head icon group.
            List<TShowPlayerClothGroupProfile> pf = CatWalkTeamData.GetTeamClothGroupProfile(m_nTeamID);
            List<uint> playerIds = new List<uint>();
            List<bool> playerSexs = new List<bool>();
            for(int i = 0; i < pf.Count; i++) {
                playerIds.Add(pf[i].m_nRoleID);
                playerSexs.Add(pf[i].m_isBoy);
            }
            m_CatWalkHeadIconGroup.InitHeadIconGroup(playerIds, playerSexs);
        } else {
            // Failure tip key comes from the enum name's second underscore-separated part: a value
            // named Prefix_Reason looks up TShowErrorCode_Reason.
            string[] arrCode = msgInfo.m_eResult.ToString().Split(new char[] { '_' });
            TipsBoxControl.ShowOKTipsBox(PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + arrCode[1]));
        }
    }
}
