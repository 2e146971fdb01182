/*
 * Shows one tip bubble on request. A BUBBLETIPS_SHOW broadcast carrying an Info_Bubble moves the
 * bubble under the given node, places it, sets its text and sends an event to its FSM.
 * BUBBLETIPS_HIDE moves it back under this object, resets it and hides it. Both listeners are
 * added in Awake and removed in OnDestroy, so the messenger keeps no handlers of a destroyed
 * component.
 */
using UnityEngine;

using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;

public class BubbleTipsControl : MonoBehaviour
{
    [SerializeField]
    private Transform m_BubbleTips;

    [SerializeField]
    private PlayMakerFSM m_BubbleFSM;

    [SerializeField]
    private Transform m_BubbleBegin;

    [SerializeField]
    private Transform m_BubbleEnd;

    [SerializeField]
    private UILabel m_BubbleText;

    #region (Mono)

    void Awake()
    {
        GlobalFunc.SetFont(gameObject);
        // The bubble starts hidden, and only Attach makes it visible again.
        m_BubbleTips.gameObject.SetActive(false);
        Messenger<object>.AddListener("BUBBLETIPS_SHOW", OnShow);
        Messenger.AddListener("BUBBLETIPS_HIDE", Dettach);
    }

    void OnDestroy()
    {
        Messenger<object>.RemoveListener("BUBBLETIPS_SHOW", OnShow);
        Messenger.RemoveListener("BUBBLETIPS_HIDE", Dettach);
    }
    #endregion (Mono)

    #region (PRIVATE METHOD)
    private void OnShow(object obj)
    {
        // A payload that is null or not an Info_Bubble is ignored without any log.
        Info_Bubble info = obj as Info_Bubble;
        if (info != null)
        {
            Attach(info.mParentNode, info.mBubbleLocal, info.mBubblePos, info.mStrTips);
        }
    }

    private void Attach(Transform parentNode, Vector3 bubbleLocal, BubblePos bubblePos, string strTips)
    {
        m_BubbleTips.gameObject.SetActive(true);
        m_BubbleTips.parent = parentNode;
        m_BubbleTips.localPosition = bubbleLocal;
        // After re-parenting, localScale is relative to the new parent, so it is reset to one.
        m_BubbleTips.localScale = Vector3.one;

        // The end point lies toward the chosen corner and begin sits at the bubble origin. For
        // example, TL gives an end of (-70, 90) and BR gives (70, -90).
        float s_test_x = (bubblePos == BubblePos.TL || bubblePos == BubblePos.BL) ? -70f : 70f;
        float s_test_y = (bubblePos == BubblePos.TL || bubblePos == BubblePos.TR) ? 90f : -90f;
        m_BubbleBegin.localPosition = Vector3.zero;
        m_BubbleEnd.localPosition = new Vector3(s_test_x, s_test_y, 0f);

        m_BubbleText.text = strTips;
        // The event is sent last, so the FSM starts from the new positions and text.
        m_BubbleFSM.SendEvent("movepaopao");
    }

    private void Dettach()
    {
        // A bubble already parented here counts as detached, so repeated hide broadcasts change
        // nothing.
        if (m_BubbleTips.parent != this.transform)
        {
            m_BubbleTips.parent = this.transform;
            m_BubbleTips.localPosition = Vector3.zero;
            m_BubbleBegin.localPosition = Vector3.zero;
            m_BubbleEnd.localPosition = Vector3.zero;
            m_BubbleText.text = string.Empty;
            m_BubbleTips.gameObject.SetActive(false);
        }
    }
    #endregion
}
