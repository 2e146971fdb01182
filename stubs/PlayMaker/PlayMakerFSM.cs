// Stand-in for PlayMaker's PlayMakerFSM: a state machine whose graph is art data not held here;
// it keeps the events sent to it.
using System.Collections.Generic;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    public List<string> m_SentEvents = new List<string>();
    private HutongGames.PlayMaker.FsmVariables m_Variables = new HutongGames.PlayMaker.FsmVariables();

    public HutongGames.PlayMaker.FsmVariables FsmVariables
    {
        get { return m_Variables; }
    }

    public void SendEvent(string eventName)
    {
        m_SentEvents.Add(eventName);
    }
}
