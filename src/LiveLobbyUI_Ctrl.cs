/*
 * Lobby window that publishes itself through the static liveLobbycontrol while alive and hands
 * match entry to LobbyUI_Ctrl.EnterMatch.
 */
using System.Collections;

public class LiveLobbyUI_Ctrl : UIWnd
{
    public static LiveLobbyUI_Ctrl liveLobbycontrol = null;

    protected override void Awake()
    {
        base.Awake();
        liveLobbycontrol = this;
    }

    protected override void OnDestroy()
    {
        if (liveLobbycontrol == this)
        {
            liveLobbycontrol = null;
        }
        base.OnDestroy();
    }

    public IEnumerator LiveLobbyToMatch(byte[] stageInfo)
    {
        return LobbyUI_Ctrl.EnterMatch(stageInfo);
    }
}
