/*
 * Builds the request for a role's info card; encoding writes only m_RoleID as a uint, so that
 * field must be set before the message is encoded.
 */
namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// Asks for a player's info card.
    /// </summary>
    public class GameMsg_C2S_GetRoleInfo : GameMsgBase
    {
        public uint m_RoleID;

        public GameMsg_C2S_GetRoleInfo()
            : base(GameMsgType.MSG_C2S_GetRoleInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleID);
            return true;
        }
    }
}
