/*
 * Lobby window that publishes itself through the static lobbycontrol, opens the amusement hall,
 * and moves the player into a match. EnterMatch is a coroutine that runs a fixed chain of loading
 * steps in order, each finishing before the next begins.
 */
using System.Collections;
using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Logic.Room;

/// <summary>
/// The dance lobby window; an automatic match found there goes from it straight to the match.
/// </summary>
public class LobbyUI_Ctrl : UIWnd
{
    public static LobbyUI_Ctrl lobbycontrol = null;

    protected override void Awake()
    {
        base.Awake();
        lobbycontrol = this;
    }

    protected override void OnDestroy()
    {
        // The static is cleared only if it still points at this instance, so a newer window's
        // Awake is not undone.
        if (lobbycontrol == this)
        {
            lobbycontrol = null;
        }
        base.OnDestroy();
    }

    void OnClickAmusementHall()
    {
        UIMgr.ShowUISync(UIFlag.ui_amusementhall, (int)UIFlag.ui_world, UIID);
    }

    public IEnumerator LobbyToMatch(byte[] stageInfo)
    {
        return EnterMatch(stageInfo);
    }

    public static IEnumerator EnterMatch(byte[] stageInfo)
    {
        IEnumerator itor = null;
        MediaPlayerMgr.StopMusic();
        // Inner iterators are stepped by hand, so each of their yields becomes a one-frame wait of
        // this coroutine.
        itor = LoadingStageMgr.Instance.ShowLoadingStage();
        while (itor.MoveNext()) yield return null;

        RoomData.HasInMatch = true;
        RoomData.HasInEquip = false;
        while (RoomData.IsCreatingRoom) yield return null;

        itor = UIMgr.DestoryAllUIAsync();
        while (itor.MoveNext()) yield return null;

        itor = RoomData.CreateAllRoomPlayer();
        while (itor.MoveNext()) yield return null;

        WWWDownLoader.StopAll();
        LoadingMgr.RequestProgressMsg(10);
        itor = UIMgr.LoadMatch(stageInfo);
        while (itor.MoveNext()) yield return null;

        LoadingStageMgr.Instance.OnDestroyUI();
    }
}
