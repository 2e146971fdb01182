using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The head icons of the catwalk team in the room.
/// </summary>
public class CatWalkAmuseUI_HeadIconGroup : MonoBehaviour
{
    public void InitHeadIconGroup(List<uint> playerIds, List<bool> playerSexs)
    {
    }

    public void RelaseHeadIconGroup()
    {
    }
}
