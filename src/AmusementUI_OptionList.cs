using PrideLor.Client.Network.Amusement;
using UnityEngine;

/// <summary>
/// The options (info card, kick, host ...) shown beside a guest of the list.
/// </summary>
public class AmusementUI_OptionList : MonoBehaviour
{
    public AmusementPlayer m_Guest;

    public void ShowOptionList(Transform anchor, AmusementPlayer guest)
    {
        m_Guest = guest;
        transform.position = anchor.position;
        gameObject.SetActive(true);
    }

    public void HideObject()
    {
        m_Guest = null;
        gameObject.SetActive(false);
    }
}
