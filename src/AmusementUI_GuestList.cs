/*
 * Builds the room's guest list under a grid from the guest data. InitGuestList first destroys
 * every child of the grid, then adds one object per guest, named by the role id. Each object gets
 * a guest item with the id and player, a label with the role name, and a button message that sends
 * OnClickGuestItem to the target. Unity's Destroy takes effect at the end of the frame, so the old
 * children sit beside the new ones until then.
 */
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Network.Amusement;
using UnityEngine;

/// <summary>
/// The room's guest list: one item a guest, whose click is sent to the target as OnClickGuestItem.
/// </summary>
public class AmusementUI_GuestList : MonoBehaviour
{
    [SerializeField]
    private Transform m_Grid;
    [SerializeField]
    private GameObject m_Target;

    public void InitGuestList()
    {
        foreach (Transform child in m_Grid)
        {
            Destroy(child.gameObject);
        }
        foreach (AmusementPlayer guest in AmusementData.m_GuestList)
        {
            GameObject go = new GameObject(guest.m_RoleId.ToString());
            go.transform.parent = m_Grid;
            AmusementUI_GuestItem item = go.AddComponent<AmusementUI_GuestItem>();
            item.m_GuestId = guest.m_RoleId;
            item.m_GuestInfo = guest;
            go.AddComponent<UILabel>().text = guest.m_RoleName;
            UIButtonMessage button = go.AddComponent<UIButtonMessage>();
            button.target = m_Target;
            button.functionName = "OnClickGuestItem";
        }
    }
}
