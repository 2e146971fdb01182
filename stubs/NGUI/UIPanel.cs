// Stand-in for NGUI's UIPanel: holds its clipping rectangle (centre x, y, width, height) and alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Vector4 clipRange;
    public float alpha = 1.0f;
}
