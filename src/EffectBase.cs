using UnityEngine;

/// <summary>
/// An effect shown on an object: the effect art's name and the object made from it.
/// </summary>
public class EffectBase
{
    public string EffectName { get; set; } = string.Empty;

    public GameObject EffectMain { get; set; }
}
