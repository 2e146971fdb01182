// Stand-in for NGUI's UIWidget: the base of drawn widgets; holds its colour.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    public Transform cachedTransform
    {
        get { return transform; }
    }
}
