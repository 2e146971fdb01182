using UnityEngine;

/// <summary>
/// The effect level preview: keeps one level item chosen.
/// </summary>
public class ClothEffect_DetailPreview : MonoBehaviour
{
    ClothEffect_DetailItem      m_CurItem;

    public void RefreshClothEffectItem(ClothEffect_DetailItem item)
    {
        if (m_CurItem != null && m_CurItem != item)
        {
            m_CurItem.OnChooseItem(false);
        }
        m_CurItem = item;
        item.OnChooseItem(true);
    }
}
