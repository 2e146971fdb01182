public class RoomUI_Control : UIWnd
{
    public static RoomUI_Control roomcontrol = null;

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

    public void DestoryAllPlayerDownLoadProgressBar()
    {
    }
}
