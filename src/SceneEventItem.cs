using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// Marks a scene object as the one a scene event runs on.
/// </summary>
public class SceneEventItem : MonoBehaviour, ISceneEventItem
{
    [SerializeField]
    private SceneEventID m_ID;

    public SceneEventID ID
    {
        get { return m_ID; }
    }

    public GameObject Go
    {
        get { return gameObject; }
    }
}
