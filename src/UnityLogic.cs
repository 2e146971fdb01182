/*
 * Implements IUnityLogic for the client's logic layers. It builds PlayerBase components for roles,
 * passes window calls to UIMgr and scene switches to MainLogic and SwitchingControl, and adds
 * ceremony scene behaviours that it finds by reflection. Toasts and events only go to the log, and
 * saving a photo copies a file. It keeps no state of its own, so JudgeInStage, JudgeInLiveRoom and
 * IsInShowUI depend on UIMgr's shown list, and AddCompent depends on CSceneBehaviour.Current.
 */
using System;
using System.Collections;
using System.IO;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network;
using UnityEngine;

/// <summary>
/// The engine-side logic that the client's layers reach through CommonLogicData.UnityLogic.
/// </summary>
public class UnityLogic : IUnityLogic
{
    public PlayerBase CreateRoleLogic(BriefAttr briefAttr, bool bVisible, NetReadBuffer itemBuf, NetReadBuffer geneBuf)
    {
        return CreateRoleLogic(briefAttr, bVisible, itemBuf, geneBuf, false);
    }

    public PlayerBase CreateRoleLogic(BriefAttr briefAttr, bool bVisible, NetReadBuffer itemBuf, NetReadBuffer geneBuf, bool dontDestroyOnLoad)
    {
        // The new object is named after the role.
        return CreateRoleLogic(new GameObject(briefAttr.m_strRoleName), briefAttr, bVisible, itemBuf, geneBuf, dontDestroyOnLoad);
    }

    public PlayerBase CreateRoleLogic(GameObject targetObject, BriefAttr briefAttr, bool bVisible, NetReadBuffer itemBuf, NetReadBuffer geneBuf, bool dontDestroyOnLoad)
    {
        // The player's attributes take the brief's role id, name and sex.
        PlayerAttr attr = new PlayerAttr();
        attr.RoleID = briefAttr.m_nRoleID;
        attr.RoleName = briefAttr.m_strRoleName;
        attr.IsBoy = briefAttr.m_bIsBoy;

        PlayerBase player = targetObject.AddComponent<PlayerBase>();
        player.RoleAttr = attr;
        // Every new player starts with a new, empty PlayerItem.
        player.RoleItem = new PlayerItem();
        player.IsToShow = bVisible;
        if (dontDestroyOnLoad)
        {
            UnityEngine.Object.DontDestroyOnLoad(targetObject);
        }
        return player;
    }

    public PlayerBase CopyLogic(PlayerBase srcPlayer, GameObject targetGO)
    {
        PlayerBase player = targetGO.AddComponent<PlayerBase>();
        // The copy takes the source's attributes, items and visibility, and leaves the source
        // player unchanged.
        player.RoleAttr = srcPlayer.RoleAttr;
        player.RoleItem = srcPlayer.RoleItem;
        player.IsToShow = srcPlayer.IsToShow;
        return player;
    }

    public IEnumerator BackToWorld(UIFlag flag, BackToWorldData data)
    {
        return MainLogic.BackToWorld(flag, data);
    }

    public IEnumerator SwitchToCatWalkMain()
    {
        return MainLogic.SwitchToCatWalkMain();
    }

    /// <summary>
    /// The stage is the match window, which every song mode opens.
    /// </summary>
    public bool JudgeInStage()
    {
        return UIMgr.IsUIShowing(UIFlag.ui_osu);
    }

    public bool JudgeInLiveRoom()
    {
        return UIMgr.IsUIShowing(UIFlag.ui_liveroom);
    }

    public void ShowUISync(UIFlag showID, object exData)
    {
        UIMgr.ShowUISync(showID, exData);
    }

    public void ShowUISync(UIFlag showID, object exData, UIFlag hideID)
    {
        // The UIFlag converts to UIFlag?, so passing none hides nothing, as in UIMgr.
        UIMgr.ShowUISync(showID, exData, hideID);
    }

    public IEnumerator ShowUIAsync(UIFlag showID, object exData)
    {
        return UIMgr.ShowUIAsync(showID, exData);
    }

    public void HideUI(UIFlag hideID)
    {
        UIMgr.HideUI(hideID);
    }

    public IEnumerator DestoryAllUIAsync()
    {
        return UIMgr.DestoryAllUIAsync();
    }

    public IEnumerator LoadMatch(byte[] stageInfo)
    {
        return UIMgr.LoadMatch(stageInfo);
    }

    public void DestoryAllUI()
    {
        UIMgr.DestoryAllUI();
    }

    public bool IsInShowUI(UIFlag uiFlag)
    {
        return UIMgr.IsUIShowing(uiFlag);
    }

    public void ShowToast(string toast)
    {
        Debug.Log("Toast: " + toast);
    }

    /// <summary>
    /// The photo is copied into the Photos folder of the game's data.
    /// </summary>
    public void IOSSavePhotos(string path, string filename)
    {
        string dir = Path.Combine(Application.persistentDataPath, "Photos");
        Directory.CreateDirectory(dir);
        // Directory.CreateDirectory does nothing if the folder exists, and the true argument
        // replaces any photo of the same name.
        File.Copy(path, Path.Combine(dir, filename), true);
    }

    public void MobclickAgentEvent(string eventName)
    {
        Debug.Log("Event: " + eventName);
    }

    /// <summary>
    /// The object's own move script, if it has one.
    /// </summary>
    public IPlayerMoveController AddMoveController(GameObject go)
    {
        // Nothing is added: the result is null when the object has no component that implements
        // the interface.
        return go.GetComponent(typeof(IPlayerMoveController)) as IPlayerMoveController;
    }

    public void AddAnimationEvent(string clipName, Animation ani, GameObject bindGo, GameObject target, string funcName)
    {
    }

    public void AddUICamera(GameObject go)
    {
        // Input reaches widgets by path, not through a camera.
    }

    public IEnumerator ShowSwitching(bool isShowProgress, int nPercentCount)
    {
        return SwitchingControl.ShowSwitching(isShowProgress, nPercentCount);
    }

    public void HideSwitching()
    {
        SwitchingControl.HideSwitching();
    }

    /// <summary>
    /// Adds the scene's behaviour to the current scene: the one class of the game that implements that kind of scene.
    /// </summary>
    public IScenceType AddCompent(ScenceType type)
    {
        // Every type other than CeremonyIn_Scene maps to the out-scene interface.
        Type baseType = type == ScenceType.CeremonyIn_Scene ? typeof(ICeremonyInScene) : typeof(ICeremonyOutScene);
        // The first concrete type in the interface's own assembly that implements it. Interfaces
        // count as abstract and are skipped. If several types match, the pick depends on GetTypes,
        // whose order is not defined.
        Type sceneType = Array.Find(baseType.Assembly.GetTypes(), t => baseType.IsAssignableFrom(t) && !t.IsAbstract);
        if (sceneType == null || CSceneBehaviour.Current == null)
        {
            Debug.LogError("UnityLogic AddCompent, no scene or no behaviour for " + type);
            return null;
        }
        // The behaviour is added to the current scene's object. The cast throws unless the found
        // type is also an IScenceType.
        return (IScenceType)CSceneBehaviour.Current.gameObject.AddComponent(sceneType);
    }
}
