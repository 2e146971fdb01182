/*
 * Shows the options beside a guest at an anchor's position, and sends a kick or host request for
 * that guest through the room control, hiding itself after either.
 */
using PrideLor.Client.Network.Amusement;
using UnityEngine;

/// <summary>
/// The options (info card, kick, host ...) shown beside a guest of the list.
/// </summary>
public class AmusementUI_OptionList : MonoBehaviour
{
    [SerializeField]
    private AmusementUI_Control m_Control;

    private AmusementPlayer m_Guest;

    public void ShowOptionList(Transform anchor, AmusementPlayer guest)
    {
        // Later kick and host taps act on this guest.
        m_Guest = guest;
        transform.position = anchor.position;
        gameObject.SetActive(true);
    }

    public void HideObject()
    {
        gameObject.SetActive(false);
    }

    private void OnClickKick()
    {
        m_Control.RequestKickPlayer(m_Guest.m_RoleId);
        HideObject();
    }

    private void OnClickHost()
    {
        m_Control.RequestSetHost(m_Guest.m_RoleId);
        HideObject();
    }
}
