/*
 * Holds a byte index set in the inspector and exposes it read-only.
 */
using UnityEngine;

public class LanternBuildingBehaviour : MonoBehaviour
{
    [SerializeField]
    private byte m_BuildingIndex;

    public byte BuildingIndex
    {
        get { return m_BuildingIndex; }
    }
}
