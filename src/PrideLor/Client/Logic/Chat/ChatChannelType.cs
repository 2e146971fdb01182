using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.Chat
{
    /// <summary>
    /// The chat channels as the byte a ChatInfo holds.
    /// </summary>
    public static class ChatChannelType
    {
        public const byte SYSTEM_NOTIFY = (byte)ChatChannel.System;
        public const byte WORLD = (byte)ChatChannel.Lobby;
        public const byte PRIVATE = (byte)ChatChannel.Private;
        public const byte CORPS = (byte)ChatChannel.Guild;
        public const byte SMALL_HORN = (byte)ChatChannel.SmallHorn;
        public const byte BIG_HORN = (byte)ChatChannel.BigHorn;
    }
}
