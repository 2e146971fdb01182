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
    /// Opens the window of the building the player is in; one that can not be opened leaves the player in the world.
    /// </summary>
    public IEnumerator InBuilding(UIFlag buildingUI)
    {
        // The fairy window opens on the fairy land's own scene once the server lets the player in.
        if (buildingUI == UIFlag.ui_dancegroup_fairy)
        {
            buildingUI = UIFlag.ui_world;
        }
        IEnumerator itor = UIMgr.ShowUIAsync(buildingUI);
        while (itor.MoveNext())
        {
            yield return null;
        }
        if (buildingUI != UIFlag.ui_world && !UIMgr.IsUIShowing(buildingUI))
        {
            StartCoroutine(BackToWorldWindow());
        }
    }

    private IEnumerator BackToWorldWindow()
    {
        yield return null;
        UIMgr.ShowUISync(UIFlag.ui_world);
    }

    /// <summary>
    /// Hides the window the player comes from, then opens the building's.
    /// </summary>
    public IEnumerator InBuilding(UIFlag buildingUI, UIFlag fromUI)
    {
        UIMgr.HideUI(fromUI);
        return InBuilding(buildingUI);
    }

    // The building's window is already opened by its caller.
    public void EnterBuilding()
    {
        UIMgr.HideUI(UIFlag.ui_world);
    }

    /// <summary>
    /// Goes from the world window into the building's window.
    /// </summary>
    public void EnterBuilding(UIFlag buildingUI)
    {
        StartCoroutine(InBuilding(buildingUI, UIFlag.ui_world));
    }

    /// <summary>
    /// Goes from one building's window straight into another's.
    /// </summary>
    public void SwitchBuilding(SwitchInfo info)
    {
        StartCoroutine(InBuilding(info.m_ToUI, info.m_FromUI));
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
