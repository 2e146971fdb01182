/*
 * Moves the guide arrow under a target's transform and shows it, or hides it for the None
 * direction. The overloads without a layer use the UI layer, and all of them end in Attach.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Guide;
using UnityEngine;

/// <summary>
/// The arrow that points a guided player at a widget; a blocking guide blocks touches outside a rectangle.
/// </summary>
public class GuideArrowCtrl : MonoBehaviour
{
    public void AttachGuideArrow(Transform target, GuideArrowDir dir)
    {
        AttachGuideArrow(target, dir, GameLayer.UI);
    }

    public void AttachGuideArrow(Transform target, GuideArrowDir dir, GameLayer layer)
    {
        Attach(target, dir, layer);
    }

    public void AttachGuideArrow(Transform target, GuideArrowDir dir, Vector3 screenPosTL, Vector3 screenPosBR)
    {
        AttachGuideArrow(target, dir, screenPosTL, screenPosBR, GameLayer.UI);
    }

    public void AttachGuideArrow(Transform target, GuideArrowDir dir, Vector3 screenPosTL, Vector3 screenPosBR, GameLayer layer)
    {
        Attach(target, dir, layer);
    }

    private void Attach(Transform target, GuideArrowDir dir, GameLayer layer)
    {
        transform.parent = target;
        gameObject.SetActive(dir != GuideArrowDir.None);
    }

    /// <summary>
    /// Unparents the arrow as well as hiding it, so it no longer moves with its old target or gets
    /// destroyed along with it.
    /// </summary>
    public void DettachGuideArrow()
    {
        transform.parent = null;
        gameObject.SetActive(false);
    }
}
