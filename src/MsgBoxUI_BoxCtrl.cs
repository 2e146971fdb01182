using UnityEngine;

/// <summary>
/// The message box button; it hangs under the dock of the window that shows it.
/// </summary>
public class MsgBoxUI_BoxCtrl : MonoBehaviour
{
    public static Transform s_Dock = null;

    public static void AttachMsgBox(Transform dock)
    {
        s_Dock = dock;
    }

    public static void DettachMsgBox()
    {
        s_Dock = null;
    }
}
