/*
 * Decodes the new member by handing the whole body to DanceGroupMember.doDecode.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A player has joined the main player's dance group.
    /// </summary>
    public class GameMsg_S2C_AddDanceGroupMember : GameMsgBase
    {
        /// <summary>
        /// Created along with the message and filled in place, so it is never null after
        /// construction.
        /// </summary>
        public DanceGroupMember m_MemberInfo = new DanceGroupMember();

        public GameMsg_S2C_AddDanceGroupMember()
            : base(GameMsgType.MSG_S2C_AddDanceGroupMember)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_MemberInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AddDanceGroupMember();
        }
    }
}
