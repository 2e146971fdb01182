using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The world scene's behaviour, beside the current scene's CSceneBehaviour: buildings open as windows over it.
/// </summary>
public class WorldScene : MonoBehaviour
{
    /// <summary>
    /// Closes the building's window and goes back to the world window.
    /// </summary>
    public void LeaveBuilding(UIFlag buildingUI)
    {
        UIMgr.HideUI(buildingUI);
        UIMgr.ShowUISync(UIFlag.ui_world);
    }
}
