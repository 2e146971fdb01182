using UnityEngine;

/// <summary>
/// The item bag's arrange-mode animation, which the item list holds for the bag window.
/// </summary>
public class ArrangeAni : MonoBehaviour
{
}
