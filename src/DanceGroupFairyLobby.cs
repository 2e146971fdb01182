using UnityEngine;

/// <summary>
/// The fairy land lobby: its room list starts on the first page each time it opens.
/// </summary>
public class DanceGroupFairyLobby : MonoBehaviour
{
    [SerializeField]
    private DanceGroupFairyLobbyUnit m_RoomUnit;

    public void Init()
    {
        m_RoomUnit.ShowPage(0);
    }
}
