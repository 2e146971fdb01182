using UnityEngine;

/// <summary>
/// The divorce notice button; it hangs under the dock of the window that shows it.
/// </summary>
public class DivorceNoticeCtrl : MonoBehaviour
{
    public void AttachDivorceNotice(Transform dock)
    {
        transform.parent = dock;
    }

    public void DettachDivorceNotice()
    {
        transform.parent = null;
    }
}
