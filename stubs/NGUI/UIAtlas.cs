// Stand-in for NGUI's UIAtlas: a sprite sheet; nothing is drawn here.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
