/*
 * Server reply that carries the room's new mode as a single byte in m_TeamType. doDecode reads it
 * and always returns true, and CreateMsg supplies a blank instance for it.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The room's new dance mode.
    /// </summary>
    public class GameMsg_S2C_SwitchRoomTeamModeSuc : GameMsgBase
    {
        public byte m_TeamType;

        public GameMsg_S2C_SwitchRoomTeamModeSuc()
            : base(GameMsgType.MSG_S2C_SwitchRoomTeamModeSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_TeamType = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SwitchRoomTeamModeSuc();
        }
    }
}
