/*
 * Decodes a granted inviter reward as a type byte, a level byte and a uint, in that order, which
 * must match the order the server writes them.
 */
namespace PrideLor.Client.Network.Activity
{
    public class GameMsg_S2C_GetInvitationInviterRewardSuc : GameMsgBase
    {
        public byte m_nType;
        public byte m_nLevel;
        public uint m_Cmulation;

        public GameMsg_S2C_GetInvitationInviterRewardSuc()
            : base(GameMsgType.MSG_S2C_GetInvitationInviterRewardSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nType = DataIn.GetByte();
            m_nLevel = DataIn.GetByte();
            // Read as unsigned, so it never comes out negative.
            m_Cmulation = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetInvitationInviterRewardSuc();
        }
    }
}
