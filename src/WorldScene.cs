using System.Collections;
using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The world scene's behaviour, beside the current scene's CSceneBehaviour: buildings open as windows over it.
/// </summary>
public class WorldScene : MonoBehaviour
{
    // The zone of the world the camera is on; the scene's state machine moves it.
    public EWorldSceneZone m_CurZone = EWorldSceneZone.Zone_Main;

    public EWorldSceneZone GetCurZone()
    {
        return m_CurZone;
    }

    /// <summary>
    /// Opens the window of the building the player is in (ui_world: none, the world window).
    /// </summary>
    public IEnumerator InBuilding(UIFlag buildingUI)
    {
        return UIMgr.ShowUIAsync(buildingUI);
    }

    /// <summary>
    /// Hides the window the player comes from, then opens the building's.
    /// </summary>
    public IEnumerator InBuilding(UIFlag buildingUI, UIFlag fromUI)
    {
        UIMgr.HideUI(fromUI);
        return UIMgr.ShowUIAsync(buildingUI);
    }

    /// <summary>
    /// Goes from the world window into the building's window.
    /// </summary>
    public void EnterBuilding(UIFlag buildingUI)
    {
        StartCoroutine(InBuilding(buildingUI, UIFlag.ui_world));
    }

    /// <summary>
    /// Closes the building's window and goes back to the world window.
    /// </summary>
    public void LeaveBuilding(UIFlag buildingUI)
    {
        UIMgr.HideUI(buildingUI);
        UIMgr.ShowUISync(UIFlag.ui_world);
    }
}
