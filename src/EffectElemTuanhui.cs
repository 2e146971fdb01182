using UnityEngine;

/// <summary>
/// The dance group badge effect: the anchor it hangs on and the anchor's position when requested.
/// </summary>
public class EffectElemTuanhui : EffectBase
{
    public Transform tf;
    public Vector3 Pos;
}
