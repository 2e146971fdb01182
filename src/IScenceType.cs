using UnityEngine;

/// <summary>
/// Base of the scene behaviours that a scene's object gets when it is entered.
/// </summary>
public abstract class IScenceType : MonoBehaviour
{
    public virtual void PlayerEnterScene(bool bNewStyle)
    {
    }

    protected virtual void OnDestroy()
    {
    }
}
