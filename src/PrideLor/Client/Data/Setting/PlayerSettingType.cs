namespace PrideLor.Client.Data.Setting
{
    /// <summary>
    /// The keys of PlayerSetting.m_SomePlayerSetting, as GameSettingType numbers them.
    /// </summary>
    public static class PlayerSettingType
    {
        public const byte AcceptInviteRoom = (byte)GameSettingType.AcceptInviteRoom;
        public const byte LBS = (byte)GameSettingType.LBS;
        public const byte _LBS = LBS;
    }
}
