/*
 * Shows a function guide dialog with optional markers. The calls stack: the finger and long press
 * versions call the arrow version, which calls ShowGuide. ShowGuide writes the dialog and hides
 * all three markers, so each call shows only the markers of its own kind. Finger and long press
 * place their marker in the middle of a screen rectangle and pass no extra text.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Guide;
using UnityEngine;

/// <summary>
/// The function guide: a feature's tips, a stop button when skippable, and an arrow or a finger.
/// </summary>
public class FunctionGuideCtrl : MonoBehaviour
{
    [SerializeField]
    private Transform m_Dialog;
    [SerializeField]
    private UILabel m_TipsLabel;
    [SerializeField]
    private GameObject m_StopBtn;
    [SerializeField]
    private GameObject m_Arrow;
    [SerializeField]
    private GameObject m_Finger;
    [SerializeField]
    private GameObject m_LongPress;

    public void ShowGuide(string tips, bool canStop, IFunctionHandler handler, string addTxt, bool useOwnOffset, Vector3 offset)
    {
        // Markers are hidden on each show, so a marker from an earlier guide never lingers.
        ShowDialog(tips, canStop, handler, addTxt, useOwnOffset, offset);
        m_Arrow.SetActive(false);
        m_Finger.SetActive(false);
        m_LongPress.SetActive(false);
    }

    public void ShowGuideWithArrow(string tips, bool canStop, IFunctionHandler handler, Transform target, GuideArrowDir dir, GameLayer layer, string addTxt, bool useOwnOffset, Vector3 offset)
    {
        ShowGuide(tips, canStop, handler, addTxt, useOwnOffset, offset);
        // With no target or the None direction the arrow stays hidden, while the dialog is still
        // shown.
        if (target != null && dir != GuideArrowDir.None)
        {
            m_Arrow.transform.position = target.position;
            CommonFunc.SetLayer(m_Arrow, layer, true);
            m_Arrow.SetActive(true);
        }
    }

    public void ShowGuideWithFinger(string tips, bool canStop, IFunctionHandler handler, Transform target, Vector3 scrPosTL, Vector3 scrPosBR, GuideArrowDir dir, GameLayer layer, bool useOwnOffset, Vector3 offset)
    {
        ShowGuideWithArrow(tips, canStop, handler, target, dir, layer, string.Empty, useOwnOffset, offset);
        PlaceOnScreenArea(m_Finger, scrPosTL, scrPosBR);
    }

    public void ShowGuideWithLongPress(string tips, bool canStop, IFunctionHandler handler, Transform target, Vector3 scrPosTL, Vector3 scrPosBR, GuideArrowDir dir, GameLayer layer, bool useOwnOffset, Vector3 offset)
    {
        ShowGuideWithArrow(tips, canStop, handler, target, dir, layer, string.Empty, useOwnOffset, offset);
        PlaceOnScreenArea(m_LongPress, scrPosTL, scrPosBR);
    }

    private void ShowDialog(string tips, bool canStop, IFunctionHandler handler, string addTxt, bool useOwnOffset, Vector3 offset)
    {
        // Extra text goes on its own line under the tips.
        m_TipsLabel.text = string.IsNullOrEmpty(addTxt) ? tips : tips + "\n" + addTxt;
        m_StopBtn.SetActive(canStop);
        // Without its own offset the dialog sits at its parent's origin.
        m_Dialog.localPosition = useOwnOffset ? offset : Vector3.zero;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The marker goes to the centre of the screen area, in pixels from the screen centre.
    /// </summary>
    private void PlaceOnScreenArea(GameObject marker, Vector3 scrPosTL, Vector3 scrPosBR)
    {
        Vector3 centre = (scrPosTL + scrPosBR) * 0.5f;
        // Example: corners (100, 500) and (300, 300) on an 800 by 600 screen give centre (200,
        // 400), placed at (-200, 100).
        marker.transform.localPosition = new Vector3(centre.x - Screen.width / 2f, centre.y - Screen.height / 2f, 0);
        marker.SetActive(true);
    }
}
