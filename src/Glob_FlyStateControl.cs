using UnityEngine;

/// <summary>
/// The flying-state widget a window docks on its screen.
/// </summary>
public class Glob_FlyStateControl : MonoBehaviour
{
    public void AttachFlyState()
    {
        gameObject.SetActive(true);
    }
}
