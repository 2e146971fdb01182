using PrideLor.Client.Common;
using PrideLor.Client.Logic.Chat;
using UnityEngine;

/// <summary>
/// The horn window: the latest chat line on a horn channel.
/// </summary>
public class ChatUI_HornChatRecord : MonoBehaviour
{
    [SerializeField]
    private UILabel m_Content;

    public void RefreshHornWindowList()
    {
        ChatInfo horn = ChatData.m_ListChats.FindLast(chat => chat.Channel == (byte)ChatChannel.SmallHorn || chat.Channel == (byte)ChatChannel.BigHorn);
        m_Content.text = horn != null ? horn.ShowTxt : string.Empty;
    }
}
