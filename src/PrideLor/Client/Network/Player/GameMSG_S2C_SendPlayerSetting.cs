/*
 * Wraps one PlayerSettingInfo, which decodes itself from the reader, and the message adds no bytes
 * of its own around it.
 */
namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// The player's settings as the server keeps them.
    /// </summary>
    public class GameMSG_S2C_SendPlayerSetting : GameMsgBase
    {
        /// <summary>
        /// Created along with the message, so doDecode fills an existing object and m_data is never
        /// null.
        /// </summary>
        public PlayerSettingInfo m_data = new PlayerSettingInfo();

        public GameMSG_S2C_SendPlayerSetting()
            : base(GameMsgType.MSG_S2C_SendPlayerSetting)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_data.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMSG_S2C_SendPlayerSetting();
        }
    }
}
