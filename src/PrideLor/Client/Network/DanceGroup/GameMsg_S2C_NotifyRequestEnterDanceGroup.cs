/*
 * Carries the applicant's details, which ApplyMemberInfo decodes into a field created with the
 * message.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A player asks to join the main player's dance group.
    /// </summary>
    public class GameMsg_S2C_NotifyRequestEnterDanceGroup : GameMsgBase
    {
        public ApplyMemberInfo m_ApplyInfo = new ApplyMemberInfo();

        public GameMsg_S2C_NotifyRequestEnterDanceGroup()
            : base(GameMsgType.MSG_S2C_NotifyRequestEnterDanceGroup)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // ApplyMemberInfo reads its own fields, so the length of this message depends entirely
            // on that type's layout.
            m_ApplyInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NotifyRequestEnterDanceGroup();
        }
    }
}
