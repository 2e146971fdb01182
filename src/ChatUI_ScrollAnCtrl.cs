using UnityEngine;

/// <summary>
/// The scrolling announcement line over the screen.
/// </summary>
public class ChatUI_ScrollAnCtrl : MonoBehaviour
{
    public static ChatUI_ScrollAnCtrl Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void ShowScorllAn(bool bShow)
    {
        gameObject.SetActive(bShow);
    }
}
