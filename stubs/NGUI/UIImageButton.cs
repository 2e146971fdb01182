// Stand-in for NGUI's UIImageButton: a button whose sprites follow whether it is enabled.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public bool isEnabled = true;
}
