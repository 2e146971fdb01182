using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// An object of a scene that a scene event runs on, such as the merry-go-round.
/// </summary>
public interface ISceneEventItem
{
    SceneEventID ID { get; }

    GameObject Go { get; }
}
