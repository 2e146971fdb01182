// Stand-in for PlayMaker's PlayMakerFSM: keeps the events sent to it and its variables.
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    public List<string> m_SentEvents = new List<string>();
    private FsmVariables m_FsmVariables = new FsmVariables();

    public Fsm Fsm
    {
        get { return new Fsm(this); }
    }

    public FsmVariables FsmVariables
    {
        get { return m_FsmVariables; }
    }

    public void SendEvent(string eventName)
    {
        m_SentEvents.Add(eventName);
    }
}
