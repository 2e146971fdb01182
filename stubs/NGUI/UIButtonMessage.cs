// Stand-in for NGUI's UIButtonMessage: a click on its object sends functionName to the target.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        GameObject receiver = target != null ? target : gameObject;
        if (enabled && !string.IsNullOrEmpty(functionName))
        {
            receiver.SendMessage(functionName, gameObject);
        }
    }
}
