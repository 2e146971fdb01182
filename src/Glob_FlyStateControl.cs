using UnityEngine;

/// <summary>
/// The fly state button; a window shows it when it attaches it.
/// </summary>
public class Glob_FlyStateControl : MonoBehaviour
{
    public void AttachFlyState()
    {
        gameObject.SetActive(true);
    }
}
