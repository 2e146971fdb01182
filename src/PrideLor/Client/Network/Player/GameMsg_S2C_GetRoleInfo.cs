/*
 * Stands for the arrival of another player's info; the class declares no fields and no doDecode of
 * its own, so it carries only its message type.
 */
namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// Another player's info arrived.
    /// </summary>
    public class GameMsg_S2C_GetRoleInfo : GameMsgBase
    {
        public GameMsg_S2C_GetRoleInfo()
            : base(GameMsgType.MSG_S2C_GetRoleInfo)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetRoleInfo();
        }
    }
}
