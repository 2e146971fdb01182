using UnityEngine;

/// <summary>
/// The small chat and horn windows of a room.
/// </summary>
public class ChatUI_HSCtrl : MonoBehaviour
{
    public ChatUI_SmallChatRecord smallChatRecord;
    public ChatUI_HornChatRecord hornChatRecord;
}
