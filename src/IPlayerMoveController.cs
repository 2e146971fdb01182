/// <summary>
/// The script that moves a player.
/// </summary>
public interface IPlayerMoveController
{
}
