using PrideLor.Client.Logic.Chat;
using UnityEngine;

/// <summary>
/// The small chat window: shows the latest chat line.
/// </summary>
public class ChatUI_SmallChatRecord : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelChat;

    public void RefreshSmallWindowList()
    {
        int count = ChatData.m_ListChats.Count;
        m_LabelChat.text = count > 0 ? ChatData.m_ListChats[count - 1].ShowTxt : string.Empty;
    }
}
