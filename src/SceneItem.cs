using UnityEngine;

/// <summary>
/// A usable object of a scene, such as a seat of a device, known by its item index.
/// </summary>
public class SceneItem : MonoBehaviour, ISceneItem
{
    [SerializeField]
    private int m_ItemIndex;
    [SerializeField]
    private int m_DeviceID;
    [SerializeField]
    private int m_InviteType;
    [SerializeField]
    private SceneItemBehaviour m_SceneBehaviour;
    [SerializeField]
    private Vector3 m_CameraRotate;

    public int ItemIndex
    {
        get { return m_ItemIndex; }
    }

    public int DeviceID
    {
        get { return m_DeviceID; }
    }

    public int InviteType
    {
        get { return m_InviteType; }
    }

    public SceneItemBehaviour SceneBehaviour
    {
        get { return m_SceneBehaviour; }
    }

    public Vector3 CameraRotate
    {
        get { return m_CameraRotate; }
    }
}
