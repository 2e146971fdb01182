using UnityEngine;

/// <summary>
/// The level-up effect over the world, shown when the player's level rises.
/// </summary>
public class LevelUpCtrl : MonoBehaviour
{
    public void OnLevelUp()
    {
        gameObject.SetActive(true);
    }
}
