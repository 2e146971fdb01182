using UnityEngine;

/// <summary>
/// The boss event's room scene; the guide can hold its camera on the fixed guide view.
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
