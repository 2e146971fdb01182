using UnityEngine;

/// <summary>
/// The small chat window and the horn line of a screen.
/// </summary>
public class ChatUI_HSCtrl : MonoBehaviour
{
    public ChatUI_SmallChatRecord smallChatRecord;

    public ChatUI_HornChatRecord hornChatRecord;
}
