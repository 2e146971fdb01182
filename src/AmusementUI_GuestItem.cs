using PrideLor.Client.Network.Amusement;
using UnityEngine;

/// <summary>
/// One guest in the room's guest list.
/// </summary>
public class AmusementUI_GuestItem : MonoBehaviour
{
    public uint m_GuestId;
    public AmusementPlayer m_GuestInfo;
}
