using PrideLor.Client.Network.Amusement;
using UnityEngine;

/// <summary>
/// The amusement room scene: runs the room's events that the server notifies; its behaviour handler plays the players' device uses.
/// </summary>
public class AmusementScene : IScenceType
{
    [SerializeField]
    private Transform m_UnderseaBoatDock;

    private SceneEvent_MerryGoRound m_MerryGoRound;

    void Awake()
    {
        m_MerryGoRound = gameObject.AddComponent<SceneEvent_MerryGoRound>();
        gameObject.AddComponent<SceneBehaviourHandler>();
    }

    public Transform GetUnderseaBoatDockTrans()
    {
        return m_UnderseaBoatDock;
    }

    void SetAmusementEvent(AmusementEventParam param)
    {
        AmusementEventParam_MerryGoRound merryGoRound = param as AmusementEventParam_MerryGoRound;
        if (merryGoRound != null)
        {
            m_MerryGoRound.OnMerryGoRound(merryGoRound);
        }
    }
}
