using System.Collections;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Loader;

public class LiveLobbyUI_Ctrl : UIWnd
{
    public static LiveLobbyUI_Ctrl liveLobbycontrol = null;

    protected override void Awake()
    {
        base.Awake();
        liveLobbycontrol = this;
    }

    protected override void OnDestroy()
    {
        if (liveLobbycontrol == this)
        {
            liveLobbycontrol = null;
        }
        base.OnDestroy();
    }

    public IEnumerator LiveLobbyToMatch(byte[] stageInfo)
    {
        MediaPlayerMgr.StopMusic();
        IEnumerator itor = LoadingStageMgr.Instance.ShowLoadingStage();
        while (itor.MoveNext())
        {
            yield return null;
        }

        RoomData.HasInMatch = true;
        RoomData.HasInEquip = false;
        while (RoomData.IsCreatingRoom)
        {
            yield return null;
        }

        itor = UIMgr.DestoryAllUIAsync();
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = RoomData.CreateAllRoomPlayer();
        while (itor.MoveNext())
        {
            yield return null;
        }

        WWWDownLoader.StopAll();
        LoadingMgr.RequestProgressMsg(10);

        itor = UIMgr.LoadMatch(stageInfo);
        while (itor.MoveNext())
        {
            yield return null;
        }

        LoadingStageMgr.Instance.OnDestroyUI();
    }
}
