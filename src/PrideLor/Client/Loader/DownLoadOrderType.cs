namespace PrideLor.Client.Loader
{
    public enum DownLoadOrderType : byte
    {
        AfterRunning,   // queued behind the downloads already running or waiting
    }
}
