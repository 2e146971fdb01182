/*
 * Byte-backed kind of private chat; the only kind defined is Whisper, with the value 1.
 */
namespace PrideLor.Client.Logic.Chat
{
    public enum ChatPrivateType : byte
    {
        Whisper = 1,
    }
}
