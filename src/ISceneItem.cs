/// <summary>
/// A usable object of a scene, such as an amusement device.
/// </summary>
public interface ISceneItem
{
}
