// Stand-in for NGUI's UIInput: an input field holding the text typed into it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string text = string.Empty;
}
