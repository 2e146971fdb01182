namespace PrideLor.Client.Network.SystemSetting
{
    /// <summary>
    /// The system settings the server gives the client.
    /// </summary>
    public class SystemManager
    {
        public static SystemManager SysMgr = new SystemManager();

        public byte m_DefPlayerMoveType = 0;
    }
}
