namespace PrideLor.Client.Logic.Chat
{
    public enum ChatPrivateType : byte
    {
        None,
        Whisper,
    }
}
