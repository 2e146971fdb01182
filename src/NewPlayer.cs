/// <summary>
/// The main player in the lobby: a player with an overhead title.
/// </summary>
public class NewPlayer : PlayerBase
{
    private PlayerTitleBase m_RoleTitle = null;

    public PlayerTitleBase RoleTitle
    {
        get { return m_RoleTitle; }
        set { m_RoleTitle = value; }
    }
}
