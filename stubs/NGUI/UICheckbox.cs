// Stand-in for NGUI's UICheckbox: a toggle; holds whether it is checked.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public bool isChecked = false;
}
