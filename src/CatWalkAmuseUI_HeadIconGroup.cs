using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The head icons of the catwalk team in the room.
/// </summary>
public class CatWalkAmuseUI_HeadIconGroup : MonoBehaviour
{
    [SerializeField]
    private HeadIconTexture[] m_arrHeadIcon = null;

    // One icon per player given, in order; the icons past them are hidden.
    public void InitHeadIconGroup(List<uint> playerIds, List<bool> playerSexs)
    {
        for (int i = 0; i < m_arrHeadIcon.Length; ++i)
        {
            bool bShown = i < playerIds.Count;
            m_arrHeadIcon[i].gameObject.SetActive(bShown);
            if (bShown)
            {
                m_arrHeadIcon[i].InitHeadIcon(playerIds[i], playerSexs[i]);
            }
        }
    }

    public void RelaseHeadIconGroup()
    {
        for (int i = 0; i < m_arrHeadIcon.Length; ++i)
        {
            m_arrHeadIcon[i].ReleaseHeadIcon();
            m_arrHeadIcon[i].gameObject.SetActive(false);
        }
    }
}
