/*
 * A click note that scores once, on the first press, with the rank from CalutRank; both overrides
 * only defer to the base class.
 */
using UnityEngine;
using PrideLor.Client.Common;


public class COsuClickMono : COsuOpBaseMono{

    public override void ReInitOsuOp(bool bCrazy, float foffset)
    {
        base.ReInitOsuOp(bCrazy, foffset);
    }

    void OnPress(bool isPressed)
    {
        if (isPressed && !IsEnd)
        {
            OnEnd(this.CalutRank());
        }
    }
    public override void OnEnd(BeatResultRank nRank)
    {
        base.OnEnd(nRank);
    }
}
