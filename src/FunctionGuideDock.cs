/*
 * Inspector-set anchor that opens a function guide in one of four styles: plain dialog, dialog
 * with arrow, finger or long-press. The finger and long-press styles also receive the screen
 * positions of two corner transforms. Any other show type falls through and shows nothing.
 */
using UnityEngine;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Prefab;
using PrideLor.Client.Common;

public class FunctionGuideDock : MonoBehaviour
{
    public FunctionGuideShowType m_GuideDockType;
    public GuideArrowDir m_ArrowDir = GuideArrowDir.None;
    public GameLayer m_ArrowLayer = GameLayer.NONE;

    public Transform m_TransGuideArrow;
    public Camera m_Camera;
    public Transform m_TransTL;
    public Transform m_TransBR;

    public bool m_UseOwnOffset = false;
    /// <summary>
    /// Both offset settings are passed unchanged to every style.
    /// </summary>
    public Vector3 m_Offset = Vector3.zero;

    public void ShowGuide(string tips, bool canStop, IFunctionHandler handler, string addTxt)
    {
        if (m_GuideDockType == FunctionGuideShowType.Dialog)
        {
            DynamicPrefabMgr.Instance.FunctionGuide.ShowGuide(tips, canStop, handler, addTxt, m_UseOwnOffset, m_Offset);
        }
        else if (m_GuideDockType == FunctionGuideShowType.DialogWithArrow)
        {
            DynamicPrefabMgr.Instance.FunctionGuide.ShowGuideWithArrow(tips, canStop, handler, m_TransGuideArrow, m_ArrowDir, m_ArrowLayer, addTxt, m_UseOwnOffset, m_Offset);
        }
        else
        {
            // If the camera or a corner is unset, that corner stays at (0, 0, 0).
            Vector3 scrPosTL = Vector3.zero;
            Vector3 scrPosBR = Vector3.zero;
            if (m_Camera != null)
            {
                // WorldToScreenPoint returns pixel coordinates, with z as the distance from the
                // camera.
                if (m_TransTL != null)
                    scrPosTL = m_Camera.WorldToScreenPoint(m_TransTL.position);
                if (m_TransBR != null)
                    scrPosBR = m_Camera.WorldToScreenPoint(m_TransBR.position);

            }
            // addTxt is passed only in the dialog and arrow styles, not to finger or long-press.
            if (m_GuideDockType == FunctionGuideShowType.DialogWithFinger)
            {
                DynamicPrefabMgr.Instance.FunctionGuide.ShowGuideWithFinger(tips, canStop, handler, m_TransGuideArrow, scrPosTL, scrPosBR, m_ArrowDir, m_ArrowLayer, m_UseOwnOffset, m_Offset);
            }
            else if (m_GuideDockType == FunctionGuideShowType.DialogWithLongPress)
            {
                DynamicPrefabMgr.Instance.FunctionGuide.ShowGuideWithLongPress(tips, canStop, handler, m_TransGuideArrow, scrPosTL, scrPosBR, m_ArrowDir, m_ArrowLayer, m_UseOwnOffset, m_Offset);
            }
        }
    }
}
