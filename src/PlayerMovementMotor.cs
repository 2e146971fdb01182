/// <summary>
/// Moves a player: whether it is moving, and its auto move (to a clicked point) that input stops.
/// </summary>
public class PlayerMovementMotor
{
    public bool IsMoving { get; set; }

    public void StopAutoMove()
    {
        IsMoving = false;
    }
}
