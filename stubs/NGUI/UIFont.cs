// Stand-in for NGUI's UIFont: a font asset; nothing is drawn here.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
