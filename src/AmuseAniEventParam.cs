using PrideLor.Client.Logic.Amusement;
using UnityEngine;

/// <summary>
/// An animation a player is told to play, and what to call when it ends.
/// </summary>
public class AmuseAniEventParam
{
    public string m_AniName;
    public float m_Duration;
    public WrapMode m_WrapMode;
    public SceneBehaviourParam.OnFinished m_Finish;
    public object m_FinishData;
}
