/*
 * Sets the round banner text in a PlayMaker variable and triggers its animation.
 */
using UnityEngine;

public class COsuBeginCount : MonoBehaviour {
    [SerializeField]
    private PlayMakerFSM m_FSM;
    public void ReBeginRoundCount(int nRound, bool IsSpecial)
    {
        HutongGames.PlayMaker.FsmString m_RoundInfo = this.m_FSM.FsmVariables.GetFsmString("RoundInfo");
        if (m_RoundInfo != null)
        {
            // -1 selects the Final Round text; the finalround event is sent on every call, even
            // when the variable is missing.
            if (nRound != -1)
            {
                m_RoundInfo.Value = "Round " + nRound;
            }
            else
            {
                m_RoundInfo.Value = "Final Round";
            }
        }
        this.m_FSM.SendEvent("finalround");
    }
}
