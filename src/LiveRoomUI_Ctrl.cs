public class LiveRoomUI_Ctrl : UIWnd
{
    public static LiveRoomUI_Ctrl roomcontrol = null;

    protected override void Awake()
    {
        base.Awake();
        roomcontrol = this;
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
