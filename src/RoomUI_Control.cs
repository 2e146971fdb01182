/// <summary>
/// Room window control derived from RoomControlWnd with its own type as argument.
/// </summary>
public class RoomUI_Control : RoomControlWnd<RoomUI_Control>
{
    public void DestoryAllPlayerDownLoadProgressBar()
    {
    }
}
