/*
 * Shows or hides an object as a clipped panel scrolls. InitItem records the item's offset from the
 * panel and turns the panel's clip size into a rectangle of allowed panel positions. Update then
 * shows the object only while the panel's local position is inside that rectangle. Until InitItem
 * is called, Update does nothing.
 */
using UnityEngine;

public class DragablePanelItemShow : MonoBehaviour
{
    [SerializeField]
    private GameObject m_ShowGameObject;

    private Transform m_BaseTrans = null;

    private Vector2 m_ShowTL = Vector2.zero;
    private Vector2 m_ShowBR = Vector2.zero;

    public void InitItem(UIPanel panel)
    {
        m_BaseTrans = panel.transform;
        // The offset is built up through the parents' scale and position, and rotation is ignored.
        // For example, an item at x=10 under a parent at x=100 with scale 2 gives 2*10+100 = 120.
        Vector3 relateCenter = GetRelativePosition(transform, m_BaseTrans);

        // Example: with a clip size of 400 by 300 and an offset of (120, -50), TL is (-320, 200)
        // and BR is (80, -100).
        m_ShowTL.x = panel.clipRange.z * -0.5f - relateCenter.x;
        m_ShowTL.y = panel.clipRange.w * 0.5f - relateCenter.y;
        m_ShowBR.x = panel.clipRange.z * 0.5f - relateCenter.x;
        m_ShowBR.y = panel.clipRange.w * -0.5f - relateCenter.y;
    }

    void Update()
    {
        if (m_ShowGameObject == null || m_BaseTrans == null)
        {
            return;
        }

        // The bounds are inclusive: x runs from TL.x to BR.x and y from BR.y to TL.y.
        if (m_BaseTrans.localPosition.x >= m_ShowTL.x &&
            m_BaseTrans.localPosition.x <= m_ShowBR.x &&
            m_BaseTrans.localPosition.y >= m_ShowBR.y &&
            m_BaseTrans.localPosition.y <= m_ShowTL.y)
        {
            m_ShowGameObject.SetActive(true);
        }
        else
        {
            m_ShowGameObject.SetActive(false);
        }
    }

    private Vector3 GetRelativePosition(Transform sourceTrans, Transform destTrans)
    {
        Vector3 localpos = sourceTrans.localPosition;
        Transform pTrans = sourceTrans;
        while (pTrans.parent != null && pTrans.parent != destTrans)
        {
            pTrans = pTrans.parent;
            localpos.x = pTrans.localScale.x * localpos.x + pTrans.localPosition.x;
            localpos.y = pTrans.localScale.y * localpos.y + pTrans.localPosition.y;
            localpos.z = pTrans.localScale.z * localpos.z + pTrans.localPosition.z;
        }
        return localpos;
    }
}
