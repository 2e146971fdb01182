/*
 * Server notice of one role's team change in a room. The whole body is a single RoleRoomTeamInfo,
 * decoded into a field built with the message, so it is never null.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A dancer's new team.
    /// </summary>
    public class GameMsg_S2C_UpdateRoleRoomTeamInfo : GameMsgBase
    {
        public RoleRoomTeamInfo m_RoleTeamInfo = new RoleRoomTeamInfo();

        public GameMsg_S2C_UpdateRoleRoomTeamInfo()
            : base(GameMsgType.MSG_S2C_UpdateRoleRoomTeamInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoleTeamInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateRoleRoomTeamInfo();
        }
    }
}
