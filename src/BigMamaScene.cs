using UnityEngine;

/// <summary>
/// The boss event's room scene.
/// </summary>
public class BigMamaScene : IScenceType
{
    public void SetGuideCamera()
    {
    }

    public void FreeCamera()
    {
    }
}
