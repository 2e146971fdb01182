using UnityEngine;

/// <summary>
/// An effect shown on an object: the effect art's name and the object made from it.
/// </summary>
public class EffectBase
{
    private string m_EffectName = string.Empty;
    private GameObject m_EffectMain = null;

    public string EffectName
    {
        get { return m_EffectName; }
        set { m_EffectName = value; }
    }

    public GameObject EffectMain
    {
        get { return m_EffectMain; }
        set { m_EffectMain = value; }
    }
}
