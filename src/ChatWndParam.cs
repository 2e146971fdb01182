using PrideLor.Client.Common;

/// <summary>
/// What the chat window opens on: its channel.
/// </summary>
public class ChatWndParam
{
    public ChatChannel m_Channel = ChatChannel.Lobby;
    public uint m_RoleId;
    public string m_Name = string.Empty;
}
