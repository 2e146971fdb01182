using UnityEngine;

/// <summary>
/// The arrow that points a guided player at a widget; it hangs on that widget while shown.
/// </summary>
public class GuideArrowCtrl : MonoBehaviour
{
    public void DettachGuideArrow()
    {
        transform.parent = null;
        gameObject.SetActive(false);
    }
}
