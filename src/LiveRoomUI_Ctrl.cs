/// <summary>
/// Live room window built entirely on RoomControlWnd.
/// </summary>
public class LiveRoomUI_Ctrl : RoomControlWnd<LiveRoomUI_Ctrl>
{
}
