/*
 * The chat window, reachable through a static instance set in Awake and cleared on destroy only if
 * it still points here. Showing it refreshes the big-window list for the channel passed in the
 * window data. It makes sure only one voice message plays at a time.
 */
using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The chat window: the chats of the channel it is opened with (the lobby by default).
/// </summary>
public class ChatUI_Ctrl : UIWnd
{
    public static ChatUI_Ctrl Singletion = null;

    [SerializeField]
    private ChatUI_ScreenList m_ScreenList;

    private ChatUI_ContentItem m_PlayingItem = null;

    protected override void Awake()
    {
        base.Awake();
        Singletion = this;
    }

    public override void OnShowWnd(WndData wndData)
    {
        // Any data that is not a ChatWndParam, including none, falls back to the lobby.
        ChatChannel channel = ChatChannel.Lobby;
        if (wndData != null && wndData.ExData is ChatWndParam)
        {
            channel = ((ChatWndParam)wndData.ExData).m_Channel;
        }
        m_ScreenList.RefreshBigWindowList(channel);
        base.OnShowWnd(wndData);
    }

    public void PlayVoice(ChatUI_ContentItem item)
    {
        // Playing the same item again does not end it first; it is simply started again.
        if (m_PlayingItem != null && m_PlayingItem != item)
        {
            m_PlayingItem.EndVoice();
        }
        m_PlayingItem = item;
        item.StartPlayVoice();
    }

    protected override void OnDestroy()
    {
        if (Singletion == this)
        {
            Singletion = null;
        }
        base.OnDestroy();
    }
}
