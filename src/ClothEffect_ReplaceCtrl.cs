using UnityEngine;

/// <summary>
/// The replace panel of the cloth effect screen, shown for one chosen cloth.
/// </summary>
public class ClothEffect_ReplaceCtrl : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(false);
    }

    public void Show(uint itemId)
    {
        gameObject.SetActive(true);
    }
}
