using System.Collections;
using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The world scene's behaviour, beside the current scene's CSceneBehaviour: buildings open as windows over it.
/// </summary>
public class WorldScene : MonoBehaviour
{
    /// <summary>
    /// Opens the window of the building the player is in (ui_world: none, the world window).
    /// </summary>
    public IEnumerator InBuilding(UIFlag buildingUI)
    {
        return UIMgr.ShowUIAsync(buildingUI);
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
