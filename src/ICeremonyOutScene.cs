/// <summary>
/// The behaviour of the outdoor ceremony scene, where the group gathers before the ceremony.
/// </summary>
public abstract class ICeremonyOutScene : IScenceType
{
    public abstract void PlayerEnterScene(bool isShowPlayer, bool isRefresh);
}
