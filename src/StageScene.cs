using UnityEngine;

/// <summary>
/// The dance stage scene's behaviour; while it is on the current scene no level-up reward panel opens.
/// </summary>
public class StageScene : MonoBehaviour
{
}
