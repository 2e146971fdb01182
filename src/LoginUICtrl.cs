using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The login screen after a disconnect: shown, it prepares the login windows again.
/// </summary>
public class LoginUICtrl : MonoBehaviour
{
    public void ShowLoginUI()
    {
        gameObject.SetActive(true);
        MainCoroutine.mainCoroutine.StartCoroutine(MainLogic.PrepareLogin());
    }
}
