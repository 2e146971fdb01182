using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The osu part of a catwalk show; when a round ends the catwalk scene counts its hits.
/// </summary>
public class CCatWalkMatch : COsuMatch
{
    public COsuAnimation OsuAnimation
    {
        get { return m_OsuAnimation; }
    }

    public override void HandleRoundMark(int nRound, int nRoundMark, int nAllCombo, List<WrappedInt> listRank)
    {
        base.HandleRoundMark(nRound, nRoundMark, nAllCombo, listRank);
        if (CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.SendMessage("CallFinishOSU", SendMessageOptions.DontRequireReceiver);
        }
    }
}
