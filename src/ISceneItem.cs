using UnityEngine;

/// <summary>
/// A usable object of a scene, such as an amusement device.
/// </summary>
public interface ISceneItem
{
    SceneItemBehaviour SceneBehaviour { get; }

    int DeviceID { get; }

    int ItemIndex { get; }

    int InviteType { get; }

    Vector3 CameraRotate { get; }
}
