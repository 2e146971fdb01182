/*
 * Runs a two-team catwalk battle scene: it spawns dressed models for both sides, walks them pair
 * by pair through four move parts, switches cameras, keeps scores and plays the round-end and
 * final result shows. Start copies scene references from a CatWalkSceneBehaviour and registers
 * network and Messenger handlers. A fight-data reply, or recorded data in a replay, starts
 * StartCatWalk, which loads music and models and then broadcasts CATWALK_ROUNDSWITCH_BEGIN. When
 * CATWALK_ROUNDSWITCH_END arrives, FinishMove starts the first pair, and the OnFSM handlers
 * advance m_nMovePart and m_nCurPlayerIndex until the round ends. Each round then loops back
 * through SendGetNextRoundInfo, or ends in FinishAllMove once CatWalkBattleData.HasResult is set;
 * live games send hit counts to the server and get pose levels back, while replays read both from
 * CatWalkReplayData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Logic;
using PrideLor.Client.Loader;
using PrideLor.Client.Network;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Item;

/// <summary>
/// Most state is per scene; the walking pair is identified only by m_nCurPlayerIndex and
/// m_nMovePart, so every coroutine below reads these shared fields rather than taking them as
/// arguments.
/// </summary>
public class CatWalkScene : NetMonoBehaviour
{
    /// <summary>
    /// Stage models keyed by slot: 0 up to CatWalkMemberCount - 1 hold the local team (left side),
    /// and the next CatWalkMemberCount slots hold the opposing team (right side). Entries are
    /// created once and reused in later rounds; only DestoryAllPlayer clears the map.
    /// </summary>
    private Dictionary<byte, PlayerBase> m_dicPlayerBase = new Dictionary<byte, PlayerBase>();

    /// <summary>
    /// Slot within each side of the pair now walking: the left model sits at this slot and the
    /// right one at this slot plus CatWalkMemberCount. FinishMove ends the round once this reaches
    /// 2.
    /// </summary>
    private byte m_nCurPlayerIndex = 0;
    /// <summary>
    /// Move part of the walking pair, 0 to 3; a value of 4 tells FinishMove that the pair is done,
    /// so it resets this to 0 and advances the pair. It is also sent to the server as m_nTimes with
    /// each hit count.
    /// </summary>
    private byte m_nMovePart = 0;

    /// <summary>
    /// Role IDs of the walking pair, read from CatWalkBattleData for each new pair; 0 when a side
    /// has no member at that slot. Score notifications from the server are matched against these
    /// two.
    /// </summary>
    private uint m_nLeftRoleID = 0;
    private uint m_nRightRoleID = 0;

    /// <summary>
    /// True while the dark split-screen camera state is on. PlayCameraIn only acts when it is false
    /// and PlayCameraOut only when it is true, so repeated calls neither replay the tweens nor
    /// broadcast the black or light message twice.
    /// </summary>
    private bool m_isCameraInScreen = false;

    /// <summary>
    /// Created by the first LoadMusic call and then kept for every later round, so the music is
    /// only loaded once per scene; ReleaseMusic frees it.
    /// </summary>
    private MusicLoader m_BGMusicLoader;

    private AudioSource m_AudioSource;

    private Camera m_MainCamera;
    public Camera MainCamera
    {
        get
        {
            return m_MainCamera;
        }
    }

    /// <summary>
    /// Groups of viewport tweens that move the split-screen views in and out; PlayCameraIn and
    /// PlayCameraOut play every tween of one chosen group.
    /// </summary>
    private TweenCameraGroup[] m_CamerAniIn;

    private TweenCameraGroup[] m_CamerAniOut;

    private Transform m_TransCameraMain;

    private Transform m_TransCameraLeft;

    private Transform m_TransCameraRight;

    private LookAtTarget m_CameraMainLookAt;

    private LookAtTarget m_CameraLeftLookAt;

    private LookAtTarget m_CameraRightLookAt;

    private PlayMakerFSM m_FsmLeftCatWalk;

    private PlayMakerFSM m_FsmRightCatWalk;

    private Transform m_TransLeftMovePos0;

    private Transform m_TransLeftMovePos1;

    private Transform m_TransLeftMovePos2;

    private Transform[] m_TransLeftMovePos3;

    private Transform m_TransRightMovePos0;

    private Transform m_TransRightMovePos1;

    private Transform m_TransRightMovePos2;

    private Transform[] m_TransRightMovePos3;

    private Transform m_TransLeftFollowSpot;

    private Transform m_TransRightFollowSpot;

    private Transform m_transHide;

    private GameObject m_preBoyObj;

    private GameObject m_preGirlObj;

    /// <summary>
    /// Camera path used only for the first move part of the first pair in a round, together with
    /// the material colour tweens.
    /// </summary>
    private CameraAniPack m_AniPackCameraFirstRound;

    private TweenMaterialColor[] m_TweenMaterialColor;

    /// <summary>
    /// Main-camera paths indexed by m_nMovePart, used by PlayCameraMove for every move except the
    /// first one of a round.
    /// </summary>
    private CameraAniPack[] m_AniPackCameraMove;

    /// <summary>
    /// This and the right-side array are indexed by m_nMovePart in PlayCutCameraAni and drive the
    /// left and right side cameras in parallel.
    /// </summary>
    private CameraAniPack[] m_AniPackCameraLeftPose;

    private CameraAniPack[] m_AniPackCameraRightPose;

    /// <summary>
    /// Indexed by stage slot: the left slot, or the slot plus CatWalkMemberCount for the right
    /// side; a slot past the array length simply gets no end-pose camera.
    /// </summary>
    private CameraAniPack[] m_AniPackCameraEndPose;

    private TweenCameraViewRectMoveControl m_CamerAniTopIn;

    private TweenCameraViewRectMoveControl m_CamerAniBtmIn;

    private CameraAniNode m_AniPackCameraTop;

    private CameraAniNode m_AniPackCameraBtm;

    private CameraAniNode m_ResultAniPackCamera;

    /// <summary>
    /// Result pose clips indexed by slot; FinishAllMove gives the win set to the winning side and
    /// the lose set to the other, choosing the boy or girl array per model.
    /// </summary>
    private AnimationClip[] m_ResultAniClipWinBoy;
    private AnimationClip[] m_ResultAniClipWinGirl;
    private AnimationClip[] m_ResultAniClipLoseBoy;
    private AnimationClip[] m_ResultAniClipLoseGirl;

    private Transform[] m_TransWinPos;

    private Transform[] m_TransLosePos;

    /// <summary>
    /// Round-end clips per gender; GetRoundEndAniClip returns them in a shuffled order each time so
    /// the models do not all repeat the same poses.
    /// </summary>
    private AnimationClip[] m_RoundEndAniClipBoy;

    private AnimationClip[] m_RoundEndAniClipGirl;

    /// <summary>
    /// Main player's style, saved in Start while the style is forced to None for this scene, and
    /// restored in ReleaseCatWalkScene.
    /// </summary>
    private PlayerStyleType m_MainPlayerStyleType;

    /// <summary>
    /// Starts the next round. A replay applies the recorded outfit of each role for
    /// CatWalkBattleData.RoundCount and calls the fight-data handler directly with null, which that
    /// handler does not read; a live game asks the server for fight data and waits for
    /// MSG_S2C_TShow_RequestFightDataRes.
    /// </summary>
    public void SendGetNextRoundInfo()
    {
        CatWalkSwitching_Control.ShowSwitching();

        if(CatWalkBattleData.IsReplay)
        {
            Dictionary<uint, TShowClothGroup> dicReplayClothGroup = CatWalkReplayData.GetReplayRoundCloth((int)(CatWalkBattleData.RoundCount));
            foreach (KeyValuePair<uint, TShowClothGroup> kvPair in dicReplayClothGroup)
            {
                CatWalkBattleData.ChangePlayerCloths(kvPair.Key, kvPair.Value);
            }

            OnCatWalkRequestFightDataRes(null);
        }
        else
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_TShow_RequestFightData()
            {
                m_nFightRoomID = CatWalkBattleData.RoomID
            });
        }
    }

    /// <summary>
    /// Reports this client's loading percentage for the room; StartCatWalk sends 50 and 100 and
    /// skips both in replays.
    /// </summary>
    private void SendLoadProgress(byte nProgress)
    {
        NetworkMgr.SendMsg(new GameMsg_C2S_TShow_SyncLoading()
        {
            m_nFightRoomID = CatWalkBattleData.RoomID,
            m_nLoadingPercent = nProgress
        });
    }

    /// <summary>
    /// Sends the number of non-Miss hits from the rhythm game together with the current move part,
    /// so the server can match the count to the part it belongs to.
    /// </summary>
    private void SendOsuPercent(byte nClickCount)
    {
        NetworkMgr.SendMsg(new GameMsg_C2S_TShow_SyncFightScore()
        {
            m_nFightRoomID = CatWalkBattleData.RoomID,
            m_nAdditional = nClickCount,
            m_nTimes = m_nMovePart
        });
    }

    /// <summary>
    /// Saves and clears the main player's style, copies every scene reference from the sibling
    /// CatWalkSceneBehaviour and adds the runtime components. If that behaviour is absent, all
    /// references stay null and later camera and move calls log errors or fail.
    /// </summary>
    void Start()
    {
        if (CommonLogicData.MainPlayer != null)
        {
            m_MainPlayerStyleType = CommonLogicData.MainPlayer.CurrentStyle;

            CommonLogicData.MainPlayer.CurrentStyle = PlayerStyleType.None;
        }

        CatWalkSceneBehaviour gtCatWalkScene = this.transform.GetComponent<CatWalkSceneBehaviour>();

        if (gtCatWalkScene != null)
        {
            m_MainCamera = gtCatWalkScene.MainCamera;
            m_CamerAniIn = gtCatWalkScene.CamerAniIn;
            m_CamerAniOut = gtCatWalkScene.CamerAniOut;
            m_TransCameraMain = gtCatWalkScene.TransCameraMain;
            m_TransCameraLeft = gtCatWalkScene.TransCameraLeft;
            m_TransCameraRight = gtCatWalkScene.TransCameraRight;

            // LookAtTarget is added at runtime to each of the three cameras; PlayCameraAni and
            // PlayCameraMove later retarget these components at the look-at point of each camera
            // node.
            m_CameraMainLookAt = m_TransCameraMain.gameObject.AddComponent<LookAtTarget>();
            m_CameraMainLookAt.hasSpeed = false;

            m_CameraLeftLookAt = m_TransCameraLeft.gameObject.AddComponent<LookAtTarget>();
            m_CameraLeftLookAt.hasSpeed = false;

            m_CameraRightLookAt = m_TransCameraRight.gameObject.AddComponent<LookAtTarget>();
            m_CameraRightLookAt.hasSpeed = false;

            m_FsmLeftCatWalk = gtCatWalkScene.FsmLeftCatWalk;
            m_FsmRightCatWalk = gtCatWalkScene.FsmRightCatWalk;
            m_TransLeftMovePos0 = gtCatWalkScene.TransLeftMovePos0;
            m_TransLeftMovePos1 = gtCatWalkScene.TransLeftMovePos1;
            m_TransLeftMovePos2 = gtCatWalkScene.TransLeftMovePos2;
            m_TransLeftMovePos3 = gtCatWalkScene.TransLeftMovePos3;
            m_TransRightMovePos0 = gtCatWalkScene.TransRightMovePos0;
            m_TransRightMovePos1 = gtCatWalkScene.TransRightMovePos1;
            m_TransRightMovePos2 = gtCatWalkScene.TransRightMovePos2;
            m_TransRightMovePos3 = gtCatWalkScene.TransRightMovePos3;
            m_transHide = gtCatWalkScene.TransHide;

            m_preBoyObj = gtCatWalkScene.ObjBoy;
            m_preGirlObj = gtCatWalkScene.ObjGirl;

            m_TransLeftFollowSpot = gtCatWalkScene.TransLeftFollowSpot;
            m_TransRightFollowSpot = gtCatWalkScene.TransRightFollowSpot;

            m_AniPackCameraFirstRound = gtCatWalkScene.AniPackCameraFirstRound;

            m_TweenMaterialColor = gtCatWalkScene.TweenMatColor;

            m_AniPackCameraMove = gtCatWalkScene.AniPackCameraMove;

            m_AniPackCameraLeftPose = gtCatWalkScene.AniPackCameraLeftPose;

            m_AniPackCameraRightPose = gtCatWalkScene.AniPackCameraRightPose;

            m_AniPackCameraEndPose = gtCatWalkScene.AniPackCameraEndPose;

            m_CamerAniTopIn = gtCatWalkScene.CamerAniTopIn;
            m_CamerAniBtmIn = gtCatWalkScene.CamerAniBtmIn;

            m_AniPackCameraTop = gtCatWalkScene.AniPackCameraTop;
            m_AniPackCameraBtm = gtCatWalkScene.AniPackCameraBtm;

            m_ResultAniPackCamera = gtCatWalkScene.ResultAniPackCamera;

            m_ResultAniClipWinBoy = gtCatWalkScene.ResultAniClipWinBoy;
            m_ResultAniClipWinGirl = gtCatWalkScene.ResultAniClipWinGirl;
            m_ResultAniClipLoseBoy = gtCatWalkScene.ResultAniClipLoseBoy;
            m_ResultAniClipLoseGirl = gtCatWalkScene.ResultAniClipLoseGirl;

            m_TransWinPos = gtCatWalkScene.TransWinPos;
            m_TransLosePos = gtCatWalkScene.TransLosePos;

            m_RoundEndAniClipBoy = gtCatWalkScene.RoundEndAniClipBoy;
            m_RoundEndAniClipGirl = gtCatWalkScene.RoundEndAniClipGirl;
        }

        // The material tweens are initialised here so that PlayCameraMove can simply call Play on
        // them when the first move of a round begins.
        if(m_TweenMaterialColor != null)
        {
            for (int i = 0; i < m_TweenMaterialColor.Length; i++)
            {
                m_TweenMaterialColor[i].InitTween();
            }
        }

        // The background music source is created at runtime with HideAndDontSave, so it is neither
        // shown in the hierarchy nor saved with the scene.
        m_AudioSource = gameObject.AddComponent<AudioSource>();
        m_AudioSource.hideFlags = HideFlags.HideAndDontSave;
        m_AudioSource.volume = 1;
        m_AudioSource.pitch = 1;

        // The round-switch end message triggers the first walk of every round; this listener is
        // removed again in ReleaseCatWalkScene.
        Messenger.AddListener("CATWALK_ROUNDSWITCH_END", OnMessengerCutSceneFinishPlay);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestFightDataRes, OnCatWalkRequestFightDataRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_NotifyFightScore, OnCatWalkNotifyFightScore);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_NotifyLoading, OnCatWalkPlayerLoadProgress);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_LoadingTimeout, OnCatWalkPlayerTimeOut);
    }

    /// <summary>
    /// Tears the scene down in order: restores the player style, stops this component's coroutines
    /// so no walk step runs against destroyed models, frees the music, destroys all models and
    /// cancels the current match.
    /// </summary>
    public void ReleaseCatWalkScene()
    {
        if (CommonLogicData.MainPlayer != null)
        {
            CommonLogicData.MainPlayer.CurrentStyle = m_MainPlayerStyleType;
        }

        this.StopAllCoroutines();

        ReleaseMusic();

        DestoryAllPlayer();

        CMatchBase.CurrentMatch.CancelMatch();

        Messenger.RemoveListener("CATWALK_ROUNDSWITCH_END", OnMessengerCutSceneFinishPlay);
    }

    /// <summary>
    /// Loads the background music only when no loader exists yet, stepping the loader's iterator by
    /// hand and waiting one frame per step in place of whatever the loader yields.
    /// </summary>
    private IEnumerator LoadMusic()
    {
        if (m_BGMusicLoader == null)
        {
            m_BGMusicLoader = new MusicLoader("catwalkbackmusic", CommonValue.AudioExtensionType, CommonValue.AudioType);
            IEnumerator itor = m_BGMusicLoader.LoadMusicSync(false);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }

    private void ReleaseMusic()
    {
        if (m_BGMusicLoader != null)
        {
            m_BGMusicLoader.Realease();
        }
    }

    /// <summary>
    /// Restarts the music from the start when it is already playing; otherwise assigns the loaded
    /// clip, turns looping off and plays it once. This relies on LoadMusic having finished first,
    /// which StartCatWalk does before the round begins.
    /// </summary>
    private void PlayBGM()
    {
        if (m_AudioSource != null)
        {
            if (m_AudioSource.isPlaying)
            {
                m_AudioSource.Stop();
                m_AudioSource.time = 0;
                m_AudioSource.Play();
            }
            else
            {
                m_AudioSource.clip = m_BGMusicLoader.audioClip;
                m_AudioSource.loop = false;
                m_AudioSource.Play();
            }
        }
        else
        {
            Debug.LogError("CatWalkScene PlayBGM, m_AudioSource can not be null.");
        }
    }

    /// <summary>
    /// Returns the anchor a model is parented to for one move part. Parts 0 to 2 share one anchor
    /// per side; part 3 has one anchor per slot, and the right side subtracts E_P_3 so its array
    /// starts at element 0 for E_P_3. An unknown part, an out-of-range position or a short array
    /// gives null, and PlayMoveAni then skips the move.
    /// </summary>
    private Transform GetMoveParentObject(byte nPos, byte nMovePart)
    {
        if (nPos >= (byte)EPositions.E_P_0 && nPos <= (byte)EPositions.E_P_2)
        {
            switch (nMovePart)
            {
                case 0:
                     return m_TransLeftMovePos0;
                case 1: 
                    return m_TransLeftMovePos1;
                case 2:
                     return m_TransLeftMovePos2;
                case 3:
                    if (nPos < m_TransLeftMovePos3.Length)
                    {
                        return m_TransLeftMovePos3[nPos];
                    }
                    else
                    {
                        return null;
                    }
                default:
                    return null;
            }
        }
        else if (nPos >= (byte)EPositions.E_P_3 && nPos <= (byte)EPositions.E_P_5)
        {
            switch (nMovePart)
            {
                case 0:
                    return m_TransRightMovePos0;
                case 1:
                    return m_TransRightMovePos1;
                case 2:
                    return m_TransRightMovePos2;
                case 3:
                    int gtIndex = nPos - (byte)EPositions.E_P_3;
                    if (gtIndex < m_TransRightMovePos3.Length)
                    {
                        return m_TransRightMovePos3[gtIndex];
                    }
                    else
                    {
                        return null;
                    }
                default:
                    return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Linear search over the stage models that returns the first whose role ID matches, or null
    /// when none does.
    /// </summary>
    public PlayerBase GetPlayerBaseByRoleID(uint nRoleID)
    {
        foreach (KeyValuePair<byte, PlayerBase> kv in m_dicPlayerBase)
        {
            if (kv.Value.RoleAttr.RoleID == nRoleID)
            {
                return kv.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the model at a slot, or null when that slot was never created.
    /// </summary>
    private PlayerBase GetPlayerBaseByPos(byte nPos)
    { 
       if (m_dicPlayerBase.ContainsKey(nPos))
        {
            return m_dicPlayerBase[nPos];
        }

        return null;
    }

    /// <summary>
    /// Builds a new array with the clips of one gender in random order: it keeps a list of unused
    /// indices, draws one with Random.Range, copies that clip and removes the index, so each source
    /// clip appears exactly once and the source array is left unchanged.
    /// </summary>
    private AnimationClip[] GetRoundEndAniClip(bool isBoy)
    {
        AnimationClip[] gtClips = null;
        if (isBoy)
        {
            gtClips = m_RoundEndAniClipBoy;
        }
        else
        {
            gtClips = m_RoundEndAniClipGirl;
        }

        int gtLen = gtClips.Length;

        AnimationClip[] gtNewClips = new AnimationClip[gtLen];

        List<int> gtIndexList = new List<int>();
        for (int i = 0; i < gtLen;i++)
        {
            gtIndexList.Add(i);
        }

        for(int i = 0; i < gtLen; i++)
        {
            int gtRandom = UnityEngine.Random.Range(0, gtIndexList.Count - 1);

            gtNewClips[i] = gtClips[gtIndexList[gtRandom]];

            gtIndexList.RemoveAt(gtRandom);
        }

        return gtNewClips;
    }

    /// <summary>
    /// Maps a move part to the PlayMaker event that starts it. Parts 0 to 2 use one event per part;
    /// part 3 picks an event by the slot within the side, so E_P_0 and E_P_3 both send BeginMove31.
    /// An unknown part or slot leaves the event null, which is logged and nothing is sent; a
    /// position outside both ranges is silently ignored.
    /// </summary>
    private void SendFsmMoveEvent(byte nPos, byte nMovePart)
    {
        string gtEvent = null;

        switch (nMovePart)
        {
            case 0:
                gtEvent = "BeginMove0";
                break;
            case 1:
                gtEvent = "BeginMove1";
                break;
            case 2:
                gtEvent = "BeginMove2";
                break;
            case 3:
                switch (nPos)
                {
                    case (byte)EPositions.E_P_0:
                    case (byte)EPositions.E_P_3:
                        gtEvent = "BeginMove31";
                        break;
                    case (byte)EPositions.E_P_1:
                    case (byte)EPositions.E_P_4:
                        gtEvent = "BeginMove32";
                        break;
                    case (byte)EPositions.E_P_2:
                    case (byte)EPositions.E_P_5:
                        gtEvent = "BeginMove33";
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }

        if (nPos >= (byte)EPositions.E_P_0 && nPos <= (byte)EPositions.E_P_2)
        {
            if (!string.IsNullOrEmpty(gtEvent) && m_FsmLeftCatWalk != null)
            {
                m_FsmLeftCatWalk.SendEvent(gtEvent);
            }
            else
            {
                Debug.LogError("CatWalkScene SendFsmMoveEvent, strEvent can not be null.  pos " + nPos + ", part " + nMovePart + " && " + (m_FsmLeftCatWalk != null));
            }
        }
        else if (nPos >= (byte)EPositions.E_P_3 && nPos <= (byte)EPositions.E_P_5)
        {
            if (!string.IsNullOrEmpty(gtEvent) && m_FsmRightCatWalk != null)
            {
                m_FsmRightCatWalk.SendEvent(gtEvent);
            }
            else
            {
                Debug.LogError("CatWalkScene SendFsmMoveEvent, strEvent can not be null.  pos " + nPos + ", part " + nMovePart + " && " + (m_FsmRightCatWalk != null));
            }
        }
    }

    /// <summary>
    /// Counts the hits of the latest round that are not Miss and sends that count; for example,
    /// three ranks of which one is Miss send 2. With no match or no result, 0 is sent. The explicit
    /// cast yields null for a null match but throws for a match of another type.
    /// </summary>
    public void CallFinishOSU()
    {
        COsuAnimation gtOsuAni = null;
        CCatWalkMatch gtMatch = (CCatWalkMatch)CMatchBase.CurrentMatch;
        if(gtMatch != null)
        {
            gtOsuAni = gtMatch.OsuAnimation;
        }
        byte nCount = 0;
        if (gtOsuAni != null && gtOsuAni.OsuResult != null)
        {
            List<WrappedInt> gtList = gtOsuAni.OsuResult.LatestRoundRank;
            for (int i = 0; i < gtList.Count; i++)
            {
                BeatResultRank gtRank = (BeatResultRank)((byte)gtList[i].nRank);
                if(gtRank != BeatResultRank.Miss)
                {
                    nCount++;
                }
            }
        }

        SendOsuPercent(nCount);
    }

    /// <summary>
    /// Resets the match timeline and starts it again for the stage in RoomData, so each move part
    /// gets its own rhythm-game run.
    /// </summary>
    private void StartPlayOSU()
    {
        CMatchBase gtMatch = CMatchBase.CurrentMatch;

        if (gtMatch != null)
        {
            gtMatch.ResetTimeLine();
            gtMatch.PrepareMatch(true, false, RoomData.byteStage);
            gtMatch.BeginMatch();
        }
    }

    /// <summary>
    /// Handles the end of a move part: counting it here is what lets FinishMove tell that the
    /// fourth part (index 3) made the value 4.
    /// </summary>
    void OnFSMFinishMove()
    {
        m_nMovePart++;

        StartCoroutine("FinishMove");
    }

    /// <summary>
    /// Decides what follows a finished part. After the fourth part it moves to the next pair; the
    /// round ends when the pair index reaches 2 or the new pair has nothing to show, otherwise the
    /// next part or pair begins.
    /// </summary>
    IEnumerator FinishMove()
    {
        // The split screen is closed before anything else so that the next move starts from the
        // full main view.
        PlayCameraOut(true);

        if (m_nMovePart >= 4)
        { 
            m_nMovePart = 0;
            m_nCurPlayerIndex++;
            m_nLeftRoleID = CatWalkBattleData.GetCatWalkTeamMemberRoleID(true, m_nCurPlayerIndex);
            m_nRightRoleID = CatWalkBattleData.GetCatWalkTeamMemberRoleID(false, m_nCurPlayerIndex);

            CatWalkBattlePlayerInfo LeftBattleInfo = CatWalkBattleData.GetCatWalkPlayerInfo(m_nLeftRoleID);
            CatWalkBattlePlayerInfo RightBattleInfo = CatWalkBattleData.GetCatWalkPlayerInfo(m_nRightRoleID);

            // Example: after pair 0's last part the index becomes 1; if both teams have only one
            // member, both role IDs come back 0 and the round ends here. The round also ends when
            // neither side has battle info, or both have info but no cloth group.
            if (m_nCurPlayerIndex >= 2 || ((m_nLeftRoleID == 0 && m_nRightRoleID == 0)
                ||(LeftBattleInfo == null && RightBattleInfo == null) ||( LeftBattleInfo != null && LeftBattleInfo.m_ClothGroup == null &&  RightBattleInfo != null && RightBattleInfo.m_ClothGroup == null)))
            {
                IEnumerator itor = PlayRoundEndAni();
                while (itor.MoveNext())
                {
                    yield return itor.Current;
                }

                // The round counter is advanced before the result check, so a replay asks for the
                // recorded data of the new RoundCount.
                CatWalkBattleData.SelectNextRound();

                // A replay with no round left takes the winning group from its record, not from the
                // server.
                if(CatWalkBattleData.IsReplay && !CatWalkReplayData.CheckHasRound((uint)(CatWalkBattleData.RoundCount)))
                {
                    CatWalkBattleData.SetWinGroupID(CatWalkReplayData.SelectReplayInfo.m_nWinGroup);
                }

                // With a result the final show plays; otherwise the models are hidden and the next
                // round is requested, which loops back through StartCatWalk.
                if (CatWalkBattleData.HasResult)
                {                
 
                    itor = FinishAllMove();

                    while (itor.MoveNext())
                    {
                        yield return itor.Current;
                    }
                }
                else
                {
                    HideAllPlayer();
                    SendGetNextRoundInfo();                    
                }
            }
            else
            {
                // CATWALK_PK_PLAYER_CHANGE carries the new pair index so listeners can follow
                // which pair is walking.
                BeginPlayerAni();
                Messenger<int>.Broadcast("CATWALK_PK_PLAYER_CHANGE", m_nCurPlayerIndex);
            }
        }
        else
        {
            // Parts 1 to 3 of the same pair continue with the same models and role IDs.
            BeginPlayerAni();
        }
    }

    /// <summary>
    /// Parks both follow spots, gives every model a randomly ordered round-end clip, shows the top
    /// and bottom camera views for four seconds and then removes the temporary clips. The clip
    /// arrays must have at least CatWalkMemberCount entries, since each slot indexes them directly.
    /// </summary>
    private IEnumerator PlayRoundEndAni()
    {
        // The follow spots are detached from the models here because the models are hidden or
        // moved after this show.
        m_TransLeftFollowSpot.parent = m_transHide;
        m_TransLeftFollowSpot.localPosition = Vector3.zero;
        m_TransRightFollowSpot.parent = m_transHide;
        m_TransRightFollowSpot.localPosition = Vector3.zero;

        AnimationClip[] gtAniClipBoy = GetRoundEndAniClip(true);
        AnimationClip[] gtAniClipGirl = GetRoundEndAniClip(false);

        //查找左边三个玩家
        for (byte i = 0; i < CatWalkBattleData.CatWalkMemberCount; i++)
        {            
            PlayerBase gtPlayer = GetPlayerBaseByPos(i);
            if (gtPlayer != null)
            {
                AnimationClip gtClip = null;
                if (gtPlayer.RoleAttr.IsBoy)
                {
                    gtClip = gtAniClipBoy[i];
                }
                else
                {
                    gtClip = gtAniClipGirl[i];
                }
                gtPlayer.animation.Stop();
                gtPlayer.animation.AddClip(gtClip, "RoundEnd");
                gtPlayer.animation.Play("RoundEnd");
            }
        }

        gtAniClipBoy = null;
        gtAniClipGirl = null;

        // A fresh shuffle is drawn for the right side so the two sides do not repeat the same pose
        // order.
        gtAniClipBoy = GetRoundEndAniClip(true);
        gtAniClipGirl = GetRoundEndAniClip(false);
        //查找右边三个玩家
        for (byte i = 0; i < CatWalkBattleData.CatWalkMemberCount; i++)
        {
            PlayerBase gtPlayer = GetPlayerBaseByPos((byte)(i + CatWalkBattleData.CatWalkMemberCount));
            if (gtPlayer != null)
            {
                AnimationClip gtClip = null;
                if (gtPlayer.RoleAttr.IsBoy)
                {
                    gtClip = gtAniClipBoy[i];
                }
                else
                {
                    gtClip = gtAniClipGirl[i];
                }
                gtPlayer.animation.Stop();
                gtPlayer.animation.AddClip(gtClip, "RoundEnd");
                gtPlayer.animation.Play("RoundEnd");
            }
        }

        gtAniClipBoy = null;
        gtAniClipGirl = null;

        // The black message and the top and bottom tweens switch the screen into a two-view layout
        // while the poses play.
        Messenger.Broadcast("CATWALK_TURN_CAMERA_BLACK");

        m_CamerAniTopIn.Play();
        m_CamerAniBtmIn.Play();

        m_AniPackCameraTop.m_AniCamera.gameObject.SetActive(true);
        m_AniPackCameraBtm.m_AniCamera.gameObject.SetActive(true);

        m_AniPackCameraTop.m_AniCamera.Play();
        m_AniPackCameraBtm.m_AniCamera.Play();

        // Four seconds is the fixed length of the round-end show; the poses are not waited on
        // individually.
        yield return new WaitForSeconds(4);

        Messenger.Broadcast("CATWALK_TURN_CAMERA_LIGHT");
        m_AniPackCameraTop.m_AniCamera.gameObject.SetActive(false);
        m_AniPackCameraBtm.m_AniCamera.gameObject.SetActive(false);

        // Only the temporary clip is removed; the models keep their other animations for the next
        // round.
        foreach (KeyValuePair<byte, PlayerBase> kv in m_dicPlayerBase)
        {            
            if(kv.Value != null)
            {
                kv.Value.animation.RemoveClip("RoundEnd");
            }
            else
            {
                 Debug.LogError("CatWalkScene PlayRoundEndAni, PlayerBase can not be null. Index = " + kv.Key);
            }
        }
    }

    /// <summary>
    /// Final show: after two seconds of the switching screen, each side is placed on the win or
    /// lose anchors and plays matching poses, the result camera runs, and two seconds later
    /// CATWALK_PK_RESULT is broadcast.
    /// </summary>
    private IEnumerator FinishAllMove()
    {
        //结果表现
        CatWalkSwitching_Control.ShowSwitching();

        yield return new WaitForSeconds(2);

        Transform[] arrTransOur = null;
        Transform[] arrTransEnemy = null;

        AnimationClip[] arrAniClipOurBoy = null;
        AnimationClip[] arrAniClipOurGirl = null;
        AnimationClip[] arrAniClipEnemyBoy = null;
        AnimationClip[] arrAniClipEnemyGirl = null;

        // The local team always stands on the left slots, so IsWin decides whether the left models
        // take the win anchors and clips or the lose ones.
        if (CatWalkBattleData.IsWin)
        {
            arrTransOur = m_TransWinPos;
            arrTransEnemy = m_TransLosePos;

            arrAniClipOurBoy = m_ResultAniClipWinBoy;
            arrAniClipOurGirl = m_ResultAniClipWinGirl;
            arrAniClipEnemyBoy = m_ResultAniClipLoseBoy;
            arrAniClipEnemyGirl = m_ResultAniClipLoseGirl;
        }
        else
        {
            arrTransOur = m_TransLosePos;
            arrTransEnemy = m_TransWinPos;

            arrAniClipOurBoy = m_ResultAniClipLoseBoy;
            arrAniClipOurGirl = m_ResultAniClipLoseGirl;
            arrAniClipEnemyBoy = m_ResultAniClipWinBoy;
            arrAniClipEnemyGirl = m_ResultAniClipWinGirl;
        }

        // 上场左边的玩家
        for (byte i = 0; i < CatWalkBattleData.CatWalkMemberCount; i++)
        {
           PlayerBase gtPlayerBase = GetPlayerBaseByPos(i);
           if(gtPlayerBase != null)
           {
               // Each model is moved onto its anchor with zero local offset and rotation, so the
               // anchor alone sets where it stands and which way it faces.
               gtPlayerBase.transform.parent = arrTransOur[i];
               gtPlayerBase.transform.localPosition = Vector3.zero;
               gtPlayerBase.transform.localRotation  = Quaternion.Euler(Vector3.zero);
               AnimationClip aniClip = null;
               if(gtPlayerBase.RoleAttr.IsBoy)
               {
                   aniClip = arrAniClipOurBoy[i];
               }
               else
               {
                   aniClip = arrAniClipOurGirl[i];
               }
     
               gtPlayerBase.animation.Stop();
               gtPlayerBase.animation.AddClip(aniClip, "FinishPose");
               gtPlayerBase.animation.Play("FinishPose");
           }
        }
        // 上场右边的玩家
        for (byte i = 0; i < CatWalkBattleData.CatWalkMemberCount; i++)
        {
            PlayerBase gtPlayerBase = GetPlayerBaseByPos((byte)(i + CatWalkBattleData.CatWalkMemberCount));
            if (gtPlayerBase != null)
            {
                gtPlayerBase.transform.parent = arrTransEnemy[i];
                gtPlayerBase.transform.localPosition = Vector3.zero;
                gtPlayerBase.transform.localRotation = Quaternion.Euler(Vector3.zero);
                AnimationClip aniClip = null;
                if (gtPlayerBase.RoleAttr.IsBoy)
                {
                    aniClip = arrAniClipEnemyBoy[i];
                }
                else
                {
                    aniClip = arrAniClipEnemyGirl[i];
                }

                gtPlayerBase.animation.Stop();
                gtPlayerBase.animation.AddClip(aniClip, "FinishPose");
                gtPlayerBase.animation.Play("FinishPose");
            }
        }       

        // The result camera is started before the switching screen is hidden, so the screen
        // reveals the result view and not the last walk view.
        PlayCameraAni(m_TransCameraMain, m_CameraMainLookAt, m_ResultAniPackCamera);

        CatWalkSwitching_Control.HideSwitching();

        yield return new WaitForSeconds(2);

        Messenger.Broadcast("CATWALK_PK_RESULT");
    }

    /// <summary>
    /// Runs at a pose point of the current part. Part 0 only broadcasts the start-pose message,
    /// while later parts refresh the score display and, in a replay, add the recorded scores first.
    /// Part 3 then runs the end-pose cameras; other parts run the side pose cameras.
    /// </summary>
    void OnFSMCameraPose()
    {        
        // Values past 3 mean the pair already finished, so a late pose event is ignored.
        if (m_nMovePart > 3)
        {
            return;
        }

        //开始动作的时候不会给分数表现，别的时候要给出动作表现
        if (m_nMovePart == 0)
        {
             Messenger.Broadcast("CATWALK_PK_BEGINPOSE_TIME");
        }
        else
        {
            // Example for a replay: a cloth score of 200 with a recorded multiplier of 3 adds 200
            // * 3 / 100 = 6 to the player's total and to the total of the group on that player's
            // side, and adds 3 to the player's total multiplier.
            if (CatWalkBattleData.IsReplay)
            {
                byte gtLMulti = CatWalkReplayData.GetReplayPoseScore(CatWalkBattleData.RoundCount,m_nLeftRoleID,m_nMovePart);

                CatWalkBattlePlayerInfo gtLeftInfo = CatWalkBattleData.GetCatWalkPlayerInfo(m_nLeftRoleID);
                if (gtLeftInfo != null)
                {
                float gtLeftScore = ((gtLeftInfo.m_ClothGroup.m_nScore * gtLMulti) / 100);
                gtLeftInfo.m_nTotalScore += gtLeftScore;
                gtLeftInfo.m_nTotalAdditional += gtLMulti;

                uint nLGroupID = CatWalkBattleData.GetCatWalkGroupID(CatWalkBattleData.CheckPlayerIsLeftOrRight(m_nLeftRoleID));
                float gtLGroupScore = CatWalkBattleData.GetCatWalkGroupScore(nLGroupID);
                CatWalkBattleData.SetCatWalkGroupScore(nLGroupID, gtLGroupScore + gtLeftScore);
                }

                byte gtRMulti = CatWalkReplayData.GetReplayPoseScore(CatWalkBattleData.RoundCount, m_nRightRoleID, m_nMovePart);
                CatWalkBattlePlayerInfo gtRightInfo = CatWalkBattleData.GetCatWalkPlayerInfo(m_nRightRoleID);
                if (gtRightInfo != null)
                {
                float gtRightScore = ((gtRightInfo.m_ClothGroup.m_nScore * gtRMulti) / 100);
                gtRightInfo.m_nTotalScore += gtRightScore;
                gtRightInfo.m_nTotalAdditional += gtRMulti;

                uint nRGroupID = CatWalkBattleData.GetCatWalkGroupID(CatWalkBattleData.CheckPlayerIsLeftOrRight(m_nRightRoleID));
                float gtRGroupScore = CatWalkBattleData.GetCatWalkGroupScore(nRGroupID);
                CatWalkBattleData.SetCatWalkGroupScore(nRGroupID, gtRGroupScore + gtRightScore);
                }
            }

             Messenger.Broadcast("CATWALK_PK_REFRESH_SCORE");
        }

        // The last part of a pair gets the per-slot end-pose cameras in place of the per-part pose
        // cameras.
        if (m_nMovePart == 3)
        {
            StartCoroutine("PlaySomeOneEndCameraAni");
        }
        else
        {
            StartCoroutine("PlayCutCameraAni");
        }
    }

    /// <summary>
    /// Parents the model at a slot to the anchor for the part, hands it to the side's FSM through
    /// the PlayerObject variable and sends the start event. Both FSMs must exist even though only
    /// one side is used, and a missing model or anchor skips the move without an event.
    /// </summary>
    private void PlayMoveAni(byte nPos, byte nMovePart)
    {
        if (m_FsmLeftCatWalk == null || m_FsmRightCatWalk == null)
        {
            Debug.LogError("CatWalkScene PlayMoveAni, m_FsmCatWalk can not be null." + (m_FsmLeftCatWalk == null) + "," + (m_FsmRightCatWalk == null));
            return;
        }

        PlayerBase gtPlayer = GetPlayerBaseByPos(nPos);

        if (gtPlayer != null)
        {
            Transform gtParentTrans = GetMoveParentObject(nPos, nMovePart);
            if (gtParentTrans != null)
            {
                // Zeroing the local position and rotation snaps the model onto the anchor, so the
                // FSM movement starts from the same point every time.
                gtPlayer.transform.parent = gtParentTrans;
                gtPlayer.transform.localPosition = Vector3.zero;
                gtPlayer.transform.localEulerAngles = Vector3.zero;
                // 设置Fsm游戏对象的值
                HutongGames.PlayMaker.FsmGameObject gtFsmPlayer = null;

                // Positions outside both ranges are logged by CheckIsLeftGroup and fall through to
                // the right-side FSM.
                if (CheckIsLeftGroup(nPos))
                {
                    gtFsmPlayer = m_FsmLeftCatWalk.FsmVariables.GetFsmGameObject("PlayerObject");
                }
                else
                {
                    gtFsmPlayer = m_FsmRightCatWalk.FsmVariables.GetFsmGameObject("PlayerObject");                 
                }

                if (gtFsmPlayer != null)
                {
                    gtFsmPlayer.Value = gtPlayer.gameObject;
                }
                else
                {
                    Debug.LogError("CatWalkScene PlayMoveAni,FsmGameObject can not be null. pos " + nPos + ", part " + nMovePart);
                }

                //移动结束以后，向FSM发送消息,进行结束的处理
                SendFsmMoveEvent(nPos, nMovePart);
            }
        }
    }

    /// <summary>
    /// Runs the main-camera path for the current part as a coroutine so the walk itself is not
    /// blocked.
    /// </summary>
    void OnFSMCameraMove()
    {
        StartCoroutine("PlayCameraMove");
    }

    /// <summary>
    /// Plays the main-camera nodes of one pack in sequence, moving the camera to each node's
    /// anchor, retargeting its look-at and waiting until that node's animation stops. Part 2 then
    /// also runs the side pose cameras inline.
    /// </summary>
    IEnumerator PlayCameraMove()
    {
        PlayCameraOut(true);

        CameraAniPack gtPack = null;

        // The first move of the first pair uses its own path and starts the material colour tweens
        // prepared in Start.
        if (m_nCurPlayerIndex == 0 && m_nMovePart == 0)
        {
            gtPack = m_AniPackCameraFirstRound;

            for (int i = 0; i < m_TweenMaterialColor.Length;i++)
            {
                m_TweenMaterialColor[i].Play();
            }                 
        }
        else
        {
            gtPack = m_AniPackCameraMove[m_nMovePart];
        }

        // A node without an animation is logged and skipped, so the next node follows in the same
        // frame.
        for (int i = 0; i < gtPack.m_ArrCameraAniNode.Length; i++)
        {
            CameraAniNode gtNode = gtPack.m_ArrCameraAniNode[i];

            if (gtNode.m_TransCameraAnchor != null)
            {
                m_TransCameraMain.parent = gtNode.m_TransCameraAnchor;
                m_TransCameraMain.localPosition = Vector3.zero;
            }
            else
            {
                Debug.LogError("CatWalkScene OnFSMCameraMove,gtNode.m_TransCameraAnchor can not be null.");
            }

            if (gtNode.m_TransCameraLookAt != null)
            {
                m_CameraMainLookAt.target = gtNode.m_TransCameraLookAt;
            }
            else
            {
                Debug.LogError("CatWalkScene OnFSMCameraMove,gtNode.m_TransCameraLookAt can not be null.");
            }

            if (gtNode.m_AniCamera != null)
            {
                gtNode.m_AniCamera.Play();
                while (gtNode.m_AniCamera.isPlaying)
                {
                    yield return null;
                }
            }
            else
            {
                Debug.LogError("CatWalkScene OnFSMCameraMove,aniCamera can not be null.");
            }
        }

        // For part 2 the side pose cameras follow straight after the move path, in addition to the
        // run that OnFSMCameraPose starts.
        if (m_nMovePart == 2)
        {
            IEnumerator itor = PlayCutCameraAni();
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Plays the left and right pose camera packs for the current part side by side: node i of each
    /// pack starts together, and the loop waits until both animations stop before the next pair of
    /// nodes. A pack that is null or shorter than the other simply stops contributing.
    /// </summary>
    IEnumerator PlayCutCameraAni()
    {
        CameraAniPack gtLeftPack = m_AniPackCameraLeftPose[m_nMovePart];
        CameraAniPack gtRightPack = m_AniPackCameraRightPose[m_nMovePart];

        // Part 0 keeps the full screen; later parts open the split view first and close it after
        // the last node.
        if(m_nMovePart != 0)
        {
            PlayCameraIn(true);
        }        

        int nLeftLen = 0;
        int nRightLen = 0;
        if(gtLeftPack != null)
        {
            nLeftLen = gtLeftPack.m_ArrCameraAniNode.Length;
        }

        if(gtRightPack != null)
        {
            nRightLen = gtRightPack.m_ArrCameraAniNode.Length;
        }

        // The loop runs to the longer pack, e.g. three left nodes against two right nodes gives
        // three steps, the third with only the left camera.
        int nLen = nLeftLen > nRightLen ? nLeftLen : nRightLen;

        for (int i = 0; i < nLen; i++)
        {
            Animation aniLeft = null;
            Animation aniRight = null;
            if (gtLeftPack != null && i < gtLeftPack.m_ArrCameraAniNode.Length)
            {
                CameraAniNode gtNode = gtLeftPack.m_ArrCameraAniNode[i];
                if (gtNode != null)
                {
                    PlayCameraAni(m_TransCameraLeft, m_CameraLeftLookAt, gtNode);

                    if (gtNode.m_AniCamera != null)
                    {
                        aniLeft = gtNode.m_AniCamera;
                    }
                }
            }
            if (gtRightPack != null && i < gtRightPack.m_ArrCameraAniNode.Length)
            {
                CameraAniNode gtNode = gtRightPack.m_ArrCameraAniNode[i];
                if (gtNode != null)
                {
                    PlayCameraAni(m_TransCameraRight, m_CameraRightLookAt, gtNode);

                    if (gtNode.m_AniCamera != null)
                    {
                        aniRight = gtNode.m_AniCamera;
                    }
                }
            }
            // A missing animation counts as finished, so a step with none on either side does not
            // wait.
            while ((aniLeft != null && aniLeft.isPlaying) || (aniRight != null && aniRight.isPlaying))
            {
                yield return null;
            }
        }

        if(m_nMovePart != 0)
        {
            PlayCameraOut(true);
        }        
    }

    /// <summary>
    /// Same side-by-side playback as PlayCutCameraAni but with end-pose packs chosen per slot, and
    /// the split view is always opened before and closed after.
    /// </summary>
    IEnumerator PlaySomeOneEndCameraAni()
    {
        CameraAniPack gtLeftPack = null;
        CameraAniPack gtRightPack = null;
        int nLeftIndex = m_nCurPlayerIndex;
        // The right model's slot is offset by CatWalkMemberCount, the same layout as the model
        // map, so one array holds both sides.
        int nRightIndex = m_nCurPlayerIndex + CatWalkBattleData.CatWalkMemberCount;

        if(nLeftIndex < m_AniPackCameraEndPose.Length)
        {
            gtLeftPack = m_AniPackCameraEndPose[nLeftIndex];
        }

        if(nRightIndex < m_AniPackCameraEndPose.Length)
        {
            gtRightPack = m_AniPackCameraEndPose[nRightIndex];
        }

        PlayCameraIn(true);

        int nLeftLen = 0;
        int nRightLen = 0;
        if (gtLeftPack != null)
        {
            nLeftLen = gtLeftPack.m_ArrCameraAniNode.Length;
        }

        if (gtRightPack != null)
        {
            nRightLen = gtRightPack.m_ArrCameraAniNode.Length;
        }

        int nLen = nLeftLen > nRightLen ? nLeftLen : nRightLen;

        for (int i = 0; i < nLen; i++)
        {
            Animation aniLeft = null; 
            Animation aniRight = null; 
            if (gtLeftPack != null && i < gtLeftPack.m_ArrCameraAniNode.Length)
            {
                CameraAniNode gtNode = gtLeftPack.m_ArrCameraAniNode[i];
                if (gtNode != null)
                {
                    PlayCameraAni(m_TransCameraLeft, m_CameraLeftLookAt, gtNode);

                    if (gtNode.m_AniCamera != null)
                    {
                        aniLeft = gtNode.m_AniCamera;
                    }
                }
            }
            if (gtRightPack != null && i < gtRightPack.m_ArrCameraAniNode.Length)
            {
                CameraAniNode gtNode = gtRightPack.m_ArrCameraAniNode[i];
                if (gtNode != null)
                {
                    PlayCameraAni(m_TransCameraRight, m_CameraRightLookAt, gtNode);

                    if (gtNode.m_AniCamera != null)
                    {
                        aniRight = gtNode.m_AniCamera;
                    }
                }
            }

            while ((aniLeft != null && aniLeft.isPlaying) || (aniRight != null && aniRight.isPlaying))
            {
                yield return null;
            }
        }

        PlayCameraOut(true);
    }

    /// <summary>
    /// Moves a camera onto a node's anchor, retargets its look-at and starts the node's animation
    /// without waiting for it; callers that need to wait keep the Animation and poll isPlaying.
    /// Missing parts are only logged.
    /// </summary>
    private void PlayCameraAni(Transform tranCamera, LookAtTarget cameraLook, CameraAniNode aniNode)
    {
        if (aniNode.m_TransCameraAnchor != null)
        {
            tranCamera.parent = aniNode.m_TransCameraAnchor;
            tranCamera.localPosition = Vector3.zero;
            // The camera is turned 180 degrees about Y relative to its anchor.
            tranCamera.localRotation = Quaternion.Euler(0, 180, 0);
      }
        else
        {
            Debug.Log("CatWalkScene PlayAniCamera,aniNode.m_TransCameraAnchor can not be null.");
        }

        if (aniNode.m_TransCameraLookAt != null)
        {
            cameraLook.target = aniNode.m_TransCameraLookAt;
        }
        else
        {
            Debug.Log("CatWalkScene PlayAniCamera,aniNode.m_TransCameraLookAt can not be null.");
        }

        if (aniNode.m_AniCamera != null)
        {
            aniNode.m_AniCamera.Play();
        }
        else
        {
            Debug.Log("CatWalkScene PlayAniCamera,aniNode.m_AniCamera can not be null.");
        }
    }

    /// <summary>
    /// 切到暗的镜头
    /// </summary>
    private void PlayCameraIn(bool isRandom)
    {
        // When random, the group index comes from Random.Range(0, m_CamerAniIn.Length - 1);
        // otherwise group 0 is used. All tweens of the group play together after the black
        // message.
        if (!m_isCameraInScreen)
        {
            m_isCameraInScreen = true;

            Messenger.Broadcast("CATWALK_TURN_CAMERA_BLACK");

            int index = 0;
            if (isRandom)
            {
                index = UnityEngine.Random.Range(0, m_CamerAniIn.Length - 1);
            }

            TweenCameraViewRectMoveControl[] gtTween = m_CamerAniIn[index].m_CameraAni;
            for (int i = 0; i < gtTween.Length; i++)
            {
                gtTween[i].Play();
            }
        }
    }

    /// <summary>
    /// Mirror of PlayCameraIn: clears the flag, broadcasts the light message and plays one group of
    /// m_CamerAniOut chosen the same way.
    /// </summary>
    private void PlayCameraOut(bool isRandom)
    {
        if (m_isCameraInScreen)
        {
            m_isCameraInScreen = false;

            Messenger.Broadcast("CATWALK_TURN_CAMERA_LIGHT");

            int index = 0;
            if (isRandom)
            {
                index = UnityEngine.Random.Range(0, m_CamerAniOut.Length - 1);
            }

            TweenCameraViewRectMoveControl[] gtTween = m_CamerAniOut[index].m_CameraAni;
            for (int i = 0; i < gtTween.Length; i++)
            {
                gtTween[i].Play();
            }
        }
    }

    /// <summary>
    /// Slots in the first position range are the local team's side; anything else counts as right,
    /// with an error logged when the slot is in neither range.
    /// </summary>
    private bool CheckIsLeftGroup(byte nPos)
    {
        if (nPos >= (byte)EPositions.E_P_0 && nPos <= (byte)EPositions.E_P_2)
        {
            return true;
        }
        else if (nPos >= (byte)EPositions.E_P_3 && nPos <= (byte)EPositions.E_P_5)
        {
            return false;
        }
        else
        {
            Debug.LogError("CatWalkScene PlayMoveAni,nPos out of range , " + nPos + " not in 0~2 && 3~5");

            return false;
        }
    }

    /// <summary>
    /// Converts a percentage into a pose level through CatWalkBattleData.GetPoseLevel and writes it
    /// to the left FSM's nPoseLevel variable; BeginPlayerAni resets it to level 0 for each new
    /// part.
    /// </summary>
    private void ResetLeftDancePoseLevel(byte nPct)
    {
        if (m_FsmLeftCatWalk == null)
        {
            Debug.LogError("CatWalkScene ResetLeftDancePoseLevel, m_FsmLeftCatWalk can not be null.");
            return;
        }

        HutongGames.PlayMaker.FsmInt gtFsmPoseLevel = m_FsmLeftCatWalk.FsmVariables.GetFsmInt("nPoseLevel");
        if (gtFsmPoseLevel != null)
        {
            gtFsmPoseLevel.Value = CatWalkBattleData.GetPoseLevel(nPct);
        }
        else
        {
            Debug.LogError("CatWalkScene ResetLeftDancePoseLevel,gtFsmPoseLevel can not be null.");
        }
    }

    /// <summary>
    /// Same as the left version but for the right FSM.
    /// </summary>
    private void ResetRightDancePoseLevel(byte nPct)
    {
        if (m_FsmRightCatWalk == null)
        {
            Debug.LogError("CatWalkScene ResetLeftDancePoseLevel, m_FsmRightCatWalk can not be null.");
            return;
        }

        HutongGames.PlayMaker.FsmInt gtFsmPoseLevel = m_FsmRightCatWalk.FsmVariables.GetFsmInt("nPoseLevel");
        if (gtFsmPoseLevel != null)
        {
            gtFsmPoseLevel.Value = CatWalkBattleData.GetPoseLevel(nPct);
        }
        else
        {
            Debug.LogError("CatWalkScene ResetLeftDancePoseLevel,gtFsmPoseLevel can not be null.");
        }
    }

    /// <summary>
    /// Each loading report may be the last one missing, so the walk starts once every player has
    /// finished.
    /// </summary>
    private void OnCatWalkPlayerLoadProgress(GameMsgBase msg)
    {
        if(CatWalkBattleData.CheckIsAllPlayerLoadFinish())
        {
            StartCoroutine("StartCatWalk");
        }
    }

    /// <summary>
    /// A loading timeout goes through the same all-loaded check.
    /// </summary>
    private void OnCatWalkPlayerTimeOut(GameMsgBase msg)
    {
        if (CatWalkBattleData.CheckIsAllPlayerLoadFinish())
        {
            StartCoroutine("StartCatWalk");
        }
    }

    /// <summary>
    /// Example: a notify with m_nAdditional 3 gives 60, which sets the pose level of whichever
    /// current walker's role ID matches; notifies for any other role are ignored.
    /// </summary>
    private void OnCatWalkNotifyFightScore(GameMsgBase msg)
    {
        GameMsg_S2C_TShow_NotifyFightScore gtNotify = (GameMsg_S2C_TShow_NotifyFightScore)msg;
        byte nPct = (byte)(gtNotify.m_nAdditional * 20);
        if(gtNotify.m_nRoleID == m_nLeftRoleID)
        {
            ResetLeftDancePoseLevel(nPct);
        }
        else if(gtNotify.m_nRoleID == m_nRightRoleID)
        {
            ResetRightDancePoseLevel(nPct);
        }
    }

    /// <summary>
    /// Announces the current pair index and starts loading the round; the message itself is not
    /// read, which lets the replay path pass null.
    /// </summary>
    private void OnCatWalkRequestFightDataRes(GameMsgBase msg)
    {
        Messenger<int>.Broadcast("CATWALK_PK_PLAYER_CHANGE", m_nCurPlayerIndex);
        StartCoroutine("StartCatWalk");        
    }

    /// <summary>
    /// Loads a round behind the switching screen: music (progress 10 to 50), then every model with
    /// its outfit (50 to 100), reporting both steps to the server in live games. It then waits for
    /// the switching animation and, in live games, for all players to load before broadcasting
    /// CATWALK_ROUNDSWITCH_BEGIN.
    /// </summary>
    IEnumerator StartCatWalk()
    {       
        CatWalkSwitching_Control.SetSwitchingProgress(10);

        IEnumerator itor = LoadMusic();
        while(itor.MoveNext())
        {
            yield return null;
        }

        CatWalkSwitching_Control.SetSwitchingProgress(50);
        if (!CatWalkBattleData.IsReplay)
        {
            SendLoadProgress((byte)(50));
        }
        itor = CreateCurRoundPlayers();

        while (itor.MoveNext())
        {
            yield return null;
        }

        
        CatWalkSwitching_Control.SetSwitchingProgress(100);
        if (!CatWalkBattleData.IsReplay)
        {
            SendLoadProgress((byte)(100));
        }

        // Waiting here keeps the round from starting while the switching animation is still
        // running.
        while(CatWalkSwitching_Control.IsCatWalkSwitchingPlaying)
        {
            yield return null;
        }

        // Replays skip the wait because no other player reports loading.
        if (!CatWalkBattleData.IsReplay)
        {
            while (!CatWalkBattleData.CheckIsAllPlayerLoadFinish())
            {
                yield return null;
            }
        }

        Messenger.Broadcast("CATWALK_ROUNDSWITCH_BEGIN"); 

        CatWalkSwitching_Control.HideSwitching();
    }

    /// <summary>
    /// Starts the walk once the round-switch cut scene ends: plays the music, selects pair 0 and
    /// its role IDs, and runs FinishMove, which with part 0 goes straight to BeginPlayerAni.
    /// </summary>
    void OnMessengerCutSceneFinishPlay()
    {
        PlayBGM();

        m_nMovePart = 0;
        m_nCurPlayerIndex = 0;
        m_nLeftRoleID = CatWalkBattleData.GetCatWalkTeamMemberRoleID(true, m_nCurPlayerIndex);
        m_nRightRoleID = CatWalkBattleData.GetCatWalkTeamMemberRoleID(false, m_nCurPlayerIndex);

        // The string form of StartCoroutine finds the method by name, so renaming FinishMove means
        // changing this string and the one in OnFSMFinishMove too.
        StartCoroutine("FinishMove");
    }

    /// <summary>
    /// Starts the current part for both models of the pair, resets both pose levels to 0 and moves
    /// the follow spots onto the models. From part 1 on, a live game starts the rhythm game when
    /// the left model is the main player in a current outfit, and a replay loads both recorded
    /// multipliers and sets the pose levels from them.
    /// </summary>
    private void BeginPlayerAni()
    {
        byte nLeftPos = m_nCurPlayerIndex;
        byte nRightPos = (byte)(m_nCurPlayerIndex + CatWalkBattleData.CatWalkMemberCount);

        PlayMoveAni(nLeftPos, m_nMovePart);
        PlayMoveAni(nRightPos, m_nMovePart);

        ResetLeftDancePoseLevel(0);
        ResetRightDancePoseLevel(0);

        PlayerBase gtPlayer = null;
        gtPlayer = GetPlayerBaseByPos(nLeftPos);
        if (gtPlayer != null)
        {
            m_TransLeftFollowSpot.parent = gtPlayer.transform;
            m_TransLeftFollowSpot.localPosition = Vector3.zero;
            m_TransLeftFollowSpot.localEulerAngles = Vector3.zero;
            
            // Part 0 is the start pose, which has no rhythm game and no score.
            if(m_nMovePart != 0)
            {
                // 玩家OSU的启动时间
                if (!CatWalkBattleData.IsReplay)
                {
                    // 本人的服装才进行OSU操作
                    if (CommonLogicData.IsMainPlayer(gtPlayer.RoleAttr.RoleID) && CatWalkBattleData.IsPlayerHasCurrentRoundCloth(gtPlayer.RoleAttr.RoleID))
                    {
                        StartPlayOSU(); 
                    }
                }
                else
                {
                    // 如果是回放，直接读取回放的得分
                    CatWalkBattlePlayerInfo gtLeftInfo = CatWalkBattleData.GetCatWalkPlayerInfo(m_nLeftRoleID);
                    if (gtLeftInfo != null)
                    {
                    // Example: a recorded multiplier of 4 sets pose level input 4 * 20 = 80, the
                    // same scale the server notify uses.
                    gtLeftInfo.m_nCurRoundAdditional = CatWalkReplayData.GetReplayPoseScore(CatWalkBattleData.RoundCount,m_nLeftRoleID,m_nMovePart);

                    byte gtLPoseLevel = (byte)(gtLeftInfo.m_nCurRoundAdditional * 20);

                    ResetLeftDancePoseLevel(gtLPoseLevel);
                    }

                    CatWalkBattlePlayerInfo gtRightInfo = CatWalkBattleData.GetCatWalkPlayerInfo(m_nRightRoleID);
                    if (gtRightInfo != null)
                    {
                    gtRightInfo.m_nCurRoundAdditional = CatWalkReplayData.GetReplayPoseScore(CatWalkBattleData.RoundCount, m_nRightRoleID, m_nMovePart);

                    byte gtRPoseLevel = (byte)(gtRightInfo.m_nCurRoundAdditional * 20);

                    ResetRightDancePoseLevel(gtRPoseLevel);
                    }
                }
            }
        }

        gtPlayer = GetPlayerBaseByPos(nRightPos);
        if (gtPlayer != null)
        {
            m_TransRightFollowSpot.parent = gtPlayer.transform;
            m_TransRightFollowSpot.localPosition = Vector3.zero;
            m_TransRightFollowSpot.localEulerAngles = Vector3.zero;
        }
    }


    /// <summary>
    /// Hides every existing model, then fills each side's slots: one model per team member ID, and
    /// role ID 0 for the remaining slots up to CatWalkMemberCount so every slot has a model. Left
    /// slots take the local team and right slots take the other team.
    /// </summary>
    IEnumerator CreateCurRoundPlayers()
    {
        IEnumerator itor = null;

        HideAllPlayer();

        //创建我方三名舞者玩家
        List<uint> gtUsIDList = CatWalkBattleData.GetCatWalkTeamIDs(true);
        // A null team list leaves that side's slots unchanged apart from being hidden.
        if (gtUsIDList != null)
        {            
            for (byte i = 0; i < gtUsIDList.Count; i++)
            {
                itor = CreatePlayer(i, gtUsIDList[i]);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }

            //创建对应的玩家（ID为0,对应的是摆台上面的舞者）
            for (byte i = (byte)gtUsIDList.Count; i < CatWalkBattleData.CatWalkMemberCount; i++ )
            {
                itor = CreatePlayer(i, 0);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }
        else
        {
            Debug.LogError("CatWalkScene CreateCurrentRoundPlayer,gtUsIDList is null.");
        }


        //创建对方三名舞者玩家
        List<uint> gtEnemyIDList = CatWalkBattleData.GetCatWalkTeamIDs(false);
        if (gtEnemyIDList != null)
        {
            for (byte i = 0; i < gtEnemyIDList.Count; i++)
            {
                itor = CreatePlayer((byte)(i + (byte)CatWalkBattleData.CatWalkMemberCount), gtEnemyIDList[i]);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }

            //创建对应的玩家（ID为0,对应的是摆台上面的舞者）
            for (byte i = (byte)gtEnemyIDList.Count; i < CatWalkBattleData.CatWalkMemberCount; i++)
            {
                itor = CreatePlayer((byte)(i + CatWalkBattleData.CatWalkMemberCount), 0);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }
        else
        {
            Debug.LogError("CatWalkScene CreateCurrentRoundPlayer,gtEnemyIDList is null.");
        }
    }

    /// <summary>
    /// Reuses the model at the slot or creates one from the boy or girl prefab, then dresses it
    /// with the outfit in the player's battle info. Reused models are reverted and get each cloth
    /// part loaded one at a time; new models get all parts at once through CreatePhysics and are
    /// parked at the hide point.
    /// </summary>
    IEnumerator CreatePlayer(byte nPos, uint nRoleID)
    {
        CatWalkBattlePlayerInfo gtBattleInfo = CatWalkBattleData.GetCatWalkPlayerInfo(nRoleID);
        PlayerBase gtPlayer = null;
        // This flag also picks the dressing path below, since a reused model still wears the
        // previous round's outfit.
        bool hasPlayer = m_dicPlayerBase.ContainsKey(nPos);
        if (hasPlayer)
        {
            gtPlayer = m_dicPlayerBase[nPos];
        }
        else
        {
            if (CommonLogicData.UnityLogic != null)
            {
                BriefAttr gtAttr = new BriefAttr();
                gtAttr.m_nRoleID = nRoleID;
                gtAttr.m_strRoleName = string.Empty;
                if (gtBattleInfo != null)
                {
                    gtAttr.m_bIsBoy = gtBattleInfo.m_isBoy;
                }
                else
                {
                    // With no battle info, as for role ID 0, the slot gets a boy model and no
                    // outfit.
                    gtAttr.m_bIsBoy = true;
                }

                GameObject gtPlayerObj = null;
                if (gtAttr.m_bIsBoy)
                {
                    gtPlayerObj = (GameObject)Instantiate(m_preBoyObj);
                    gtPlayerObj.transform.localScale = m_preBoyObj.transform.localScale;
                }
                else
                {
                    gtPlayerObj = (GameObject)Instantiate(m_preGirlObj);
                    gtPlayerObj.transform.localScale = m_preGirlObj.transform.localScale;
                }

                if (gtPlayerObj != null)
                {
                    // The object name combines slot and role ID, which makes each model
                    // identifiable in the hierarchy.
                    gtPlayerObj.name = nPos.ToString() + "_" + nRoleID.ToString();
                    gtPlayer = CommonLogicData.UnityLogic.CreateRoleLogic(gtPlayerObj, gtAttr, true, null, null, false);
                    gtPlayer.RoleBody = gtPlayerObj;

                    m_dicPlayerBase.Add(nPos, gtPlayer);
                }
                else
                {
                    Debug.LogError("CatWalkScene CreatePlayer,PlayerObj can not be null.");
                }
            }
            else
            {
                Debug.LogError("CatWalkScene CreatePlayer,CommonLogicData.UnityLogic can not be null.");
            }
        }

        // Only models with a cloth group are shown again after HideAllPlayer; the others stay
        // hidden.
        if (gtBattleInfo != null)
        {
            if(gtBattleInfo.m_ClothGroup != null)
            {
            gtPlayer.IsToShow = true;
            List<ClothGroupItemInfo> gtClothItems = gtBattleInfo.m_ClothGroup.m_listClothes;
            if (gtPlayer != null)
            {
                IEnumerator itor = null;
                if (hasPlayer)
                {
                    itor = gtPlayer.RevertBodyAsync(false);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                    if (gtClothItems != null)
                    {
                        for (int i = 0; i < gtClothItems.Count; i++)
                        {
                            PrideLor.Client.Data.Item.CItemInfo gtItemInfo = PrideLor.Client.Data.StaticData.ItemDataMgr.GetByID(gtClothItems[i].m_nItemID);
                            if (gtItemInfo != null)
                            {
                                string partResName = gtItemInfo.m_strAtlas + ".clh";
                                itor = gtPlayer.LoadBodyPartAsync(gtClothItems[i].m_nItemID, (ItemCloth_Type)gtItemInfo.GetClothPos(), partResName, null, false);
                                while (itor.MoveNext())
                                {
                                    yield return null;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Dictionary<ItemCloth_Type, string> dicCloths = new Dictionary<ItemCloth_Type, string>();

                    if (gtClothItems != null)
                    {
                        for (int i = 0; i < gtClothItems.Count; i++)
                        {
                            PrideLor.Client.Data.Item.CItemInfo gtItemInfo = PrideLor.Client.Data.StaticData.ItemDataMgr.GetByID(gtClothItems[i].m_nItemID);
                            if (gtItemInfo != null)
                            {
                                string partResName = gtItemInfo.m_strAtlas + ".clh";
                                // Parts are keyed by cloth position, so two items with the same
                                // position would make Dictionary.Add throw.
                                dicCloths.Add((ItemCloth_Type)(int)gtItemInfo.GetClothPos(), partResName);
                            }
                        }
                    }

                    itor = gtPlayer.CreatePhysics(false, dicCloths);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }

                    // New models wait at the hide point until PlayMoveAni parents them to a move
                    // anchor.
                    gtPlayer.transform.position = m_transHide.position;
                }
            }
             }
        }
        else
        {
            // Role ID 0 marks an empty slot, so only a real ID without battle info is logged.
            if (nRoleID != 0)
            {
                Debug.Log("CatWalkScene CreatePlayer,gtBattleInfo can not be null.Is no ID ? : " + nRoleID);
            }
        }
    }

    /// <summary>
    /// Destroys every model and empties the map, so a later CreatePlayer builds new ones.
    /// </summary>
    private void DestoryAllPlayer()
    {
        foreach (KeyValuePair<byte, PlayerBase> kv in m_dicPlayerBase)
        {
            // The destroy coroutines run on the shared MainCoroutine object, so they keep running
            // after ReleaseCatWalkScene stops this component's coroutines.
            MainCoroutine.mainCoroutine.StartCoroutine(kv.Value.DestroyPlayer());
        }
        m_dicPlayerBase.Clear();
    }

    /// <summary>
    /// Hiding only clears IsToShow; the models stay in the map for reuse in the next round.
    /// </summary>
    private void HideAllPlayer()
    {
        foreach (KeyValuePair<byte, PlayerBase> kv in m_dicPlayerBase)
        {
            kv.Value.IsToShow = false;
        }
    }

    /// <summary>
    /// Destroys the model at one slot when it exists, stepping its destroy routine one frame at a
    /// time; the map entry itself is not removed.
    /// </summary>
    private IEnumerator DestoryPlayer(byte nPos)
    {
        if (m_dicPlayerBase.ContainsKey(nPos))
        {
            PlayerBase gtPlayer = m_dicPlayerBase[nPos];
            IEnumerator itor = gtPlayer.DestroyPlayer();
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }
}
