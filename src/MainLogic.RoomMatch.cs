using System.Collections;
using UnityEngine;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Network;

/// <summary>
/// From a prepared dance room to its match: the prepare countdown, then the match load.
/// </summary>
public partial class MainLogic : NetMonoBehaviour
{
    /// <summary>
    /// Counts RoomData.nCountDown down a second at a time while the room waits for its dancers'
    /// downloads, until the match starts or the count is out.
    /// </summary>
    private IEnumerator PrepareRoomToMatch(int nCountDown)
    {
        RoomData.nCountDown = nCountDown;
        float fEndTime = Time.time + nCountDown;
        while (!RoomData.HasInMatch && RoomData.nCountDown > 0)
        {
            yield return null;
            RoomData.nCountDown = Mathf.Max(0, (int)System.Math.Ceiling(fEndTime - Time.time));
        }
    }

    /// <summary>
    /// Waits out the seconds left of the prepare countdown, so every dancer starts together, then
    /// loads the match over the room's players.
    /// </summary>
    private IEnumerator RoomToMatch(byte[] stageInfo, int nCountDown)
    {
        IEnumerator itor = null;
        RoomData.HasInMatch = true;
        RoomData.HasInEquip = false;

        float fEndTime = Time.time + nCountDown;
        while (Time.time < fEndTime)
        {
            yield return null;
        }

        MediaPlayerMgr.StopMusic();
        itor = LoadingStageMgr.Instance.ShowLoadingStage();
        while (itor.MoveNext()) yield return null;

        while (RoomData.IsCreatingRoom) yield return null;

        itor = UIMgr.DestoryAllUIAsync();
        while (itor.MoveNext()) yield return null;

        WWWDownLoader.StopAll();
        LoadingMgr.RequestProgressMsg(10);
        itor = UIMgr.LoadMatch(stageInfo);
        while (itor.MoveNext()) yield return null;

        LoadingStageMgr.Instance.OnDestroyUI();
    }
}
