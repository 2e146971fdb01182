// Stand-in for NGUI's UIInput: a text field; holds what was typed.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string text = string.Empty;
}
