using PrideLor.Client.Common;
using PrideLor.Client.Logic.Chat;
using UnityEngine;

/// <summary>
/// The horn line: shows the latest horn message.
/// </summary>
public class ChatUI_HornChatRecord : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelHorn;

    public void RefreshHornWindowList()
    {
        m_LabelHorn.text = string.Empty;
        for (int i = ChatData.m_ListChats.Count - 1; i >= 0; --i)
        {
            ChatInfo info = ChatData.m_ListChats[i];
            if (info.Channel == (byte)ChatChannel.SmallHorn || info.Channel == (byte)ChatChannel.BigHorn)
            {
                m_LabelHorn.text = info.ShowTxt;
                break;
            }
        }
    }
}
