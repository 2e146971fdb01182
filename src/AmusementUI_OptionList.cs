using PrideLor.Client.Network.Amusement;
using UnityEngine;

/// <summary>
/// The options (info card, kick, host ...) shown beside a guest of the list.
/// </summary>
public class AmusementUI_OptionList : MonoBehaviour
{
    public void ShowOptionList(Transform anchor, AmusementPlayer guest)
    {
        transform.position = anchor.position;
        gameObject.SetActive(true);
    }

    public void HideObject()
    {
        gameObject.SetActive(false);
    }
}
