using UnityEngine;

/// <summary>
/// The message box button, docked under the window that shows it.
/// </summary>
public class MsgBoxUI_BoxCtrl : MonoBehaviour
{
    private static Transform s_Dock = null;

    public static void AttachMsgBox(Transform dock)
    {
        s_Dock = dock;
    }

    public static void DettachMsgBox()
    {
        s_Dock = null;
    }
}
