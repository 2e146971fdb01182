using UnityEngine;

/// <summary>
/// The scrolling announcement bar; it is hidden while a photo is taken.
/// </summary>
public class ChatUI_ScrollAnCtrl : MonoBehaviour
{
    private static ChatUI_ScrollAnCtrl s_Instance;

    public static ChatUI_ScrollAnCtrl Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new GameObject("ChatUI_ScrollAnCtrl").AddComponent<ChatUI_ScrollAnCtrl>();
            }
            return s_Instance;
        }
    }

    public void ShowScorllAn(bool show)
    {
        gameObject.SetActive(show);
    }
}
