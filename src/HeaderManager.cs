using UnityEngine;

/// <summary>
/// The window header's pay buttons; PayType names which one a reward window points to.
/// </summary>
public class HeaderManager : MonoBehaviour
{
    public enum PayType : byte
    {
        Recent = 0,
    }
}
