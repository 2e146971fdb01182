using UnityEngine;

/// <summary>
/// One entry of the cloth effect transform list, in one of its looks.
/// </summary>
public abstract class UITransformItemState : MonoBehaviour
{
    public enum EState
    {
        Basic,
    }

    public abstract EState State { get; }

    public abstract float AlphaValue { get; }

    public abstract void InitUI(TransformUIInfo info);

    public abstract void Hide();

    public abstract void Release();
}
