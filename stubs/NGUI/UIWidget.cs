// Stand-in for NGUI's UIWidget: the base of drawn widgets; holds its colour and pivot.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        Center,
    }

    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;

    public Transform cachedTransform
    {
        get { return transform; }
    }
}
