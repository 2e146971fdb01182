using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The behaviour of the loaded scene, reached as Current; the scene's objects are under it.
/// </summary>
public class CSceneBehaviour : MonoBehaviour
{
    public static CSceneBehaviour Current { get; private set; }

    void Awake()
    {
        Current = this;
    }

    void OnDestroy()
    {
        if (Current == this)
        {
            Current = null;
        }
    }

    /// <summary>
    /// Null when the scene has no event item of that ID.
    /// </summary>
    public ISceneEventItem GetSceneEventItemByID(SceneEventID id)
    {
        foreach (ISceneEventItem item in GetComponentsInChildren<ISceneEventItem>())
        {
            if (item.ID == id)
            {
                return item;
            }
        }
        return null;
    }
}
