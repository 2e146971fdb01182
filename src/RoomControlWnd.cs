/// <summary>
/// A room window that its type's roomcontrol names while it lives.
/// </summary>
public class RoomControlWnd<T> : UIWnd where T : RoomControlWnd<T>
{
    public static T roomcontrol = null;

    protected override void Awake()
    {
        base.Awake();
        roomcontrol = (T)this;
    }

    protected override void OnDestroy()
    {
        if (roomcontrol == this)
        {
            roomcontrol = null;
        }
        base.OnDestroy();
    }
}
