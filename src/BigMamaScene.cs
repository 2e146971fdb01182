using UnityEngine;

/// <summary>
/// The boss event's room scene: the main player enters it in the world style, and the guide can
/// hold the scene camera on its fixed guide view until it frees it.
/// </summary>
public class BigMamaScene : IScenceType
{
    public bool IsGuideCamera { get; private set; }

    public void SetGuideCamera()
    {
        IsGuideCamera = true;
    }

    public void FreeCamera()
    {
        IsGuideCamera = false;
    }
}
