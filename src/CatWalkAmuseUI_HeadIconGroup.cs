using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The head icons of the catwalk team in the room; the sex list runs beside the player list.
/// </summary>
public class CatWalkAmuseUI_HeadIconGroup : MonoBehaviour
{
    public List<uint> m_PlayerIds = new List<uint>();
    public List<bool> m_PlayerSexs = new List<bool>();

    public void InitHeadIconGroup(List<uint> playerIds, List<bool> playerSexs)
    {
        m_PlayerIds = playerIds;
        m_PlayerSexs = playerSexs;
    }

    public void RelaseHeadIconGroup()
    {
        m_PlayerIds = new List<uint>();
        m_PlayerSexs = new List<bool>();
    }
}
