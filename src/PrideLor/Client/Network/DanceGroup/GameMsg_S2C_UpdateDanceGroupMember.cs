/*
 * Carries the changed member as a DanceGroupMember decoded in place.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A member of the main player's dance group has changed.
    /// </summary>
    public class GameMsg_S2C_UpdateDanceGroupMember : GameMsgBase
    {
        public DanceGroupMember m_MemberInfo = new DanceGroupMember();

        public GameMsg_S2C_UpdateDanceGroupMember()
            : base(GameMsgType.MSG_S2C_UpdateDanceGroupMember)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // DanceGroupMember decodes itself with the same layout used for each entry in the full
            // group's member list.
            m_MemberInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateDanceGroupMember();
        }
    }
}
