// Stand-in for NGUI's UIWidget: the base of drawn widgets; holds its colour and pivot.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;

    public Transform cachedTransform
    {
        get { return transform; }
    }
}
