/*
 * Carries the role id of the member who left. The id is read as one unsigned int.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A member has left the main player's dance group.
    /// </summary>
    public class GameMsg_S2C_RemoveDanceGroupMember : GameMsgBase
    {
        public uint m_nRoleID;

        public GameMsg_S2C_RemoveDanceGroupMember()
            : base(GameMsgType.MSG_S2C_RemoveDanceGroupMember)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The role id is the whole payload and is stored as sent. The read always reports
            // success.
            m_nRoleID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RemoveDanceGroupMember();
        }
    }
}
