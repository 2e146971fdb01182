using UnityEngine;

/// <summary>
/// The world window's shortcut area.
/// </summary>
public class WorldUI_ShortCut : MonoBehaviour
{
    public void InitShortCut()
    {
    }
}
