using UnityEngine;

/// <summary>
/// The message box button; it hangs under the dock of the window that shows it.
/// </summary>
public class MsgBoxUI_BoxCtrl : MonoBehaviour
{
    public static void AttachMsgBox(Transform dock)
    {
    }

    public static void DettachMsgBox()
    {
    }
}
