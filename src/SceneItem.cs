using UnityEngine;

/// <summary>
/// A usable object of a scene, such as a seat of a device, known by its item index.
/// </summary>
public class SceneItem : MonoBehaviour
{
    [SerializeField]
    private int m_ItemIndex;

    public int ItemIndex
    {
        get { return m_ItemIndex; }
    }
}
