using UnityEngine;

/// <summary>
/// One stand layout of a scene: where each dancer stands, slot by slot.
/// </summary>
public class IStandPlayerPosition : MonoBehaviour
{
    [SerializeField]
    private Transform[] m_PlayerPosition;

    public Transform[] PlayerPosition
    {
        get { return m_PlayerPosition; }
    }
}
