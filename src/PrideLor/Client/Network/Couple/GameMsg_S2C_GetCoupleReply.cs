/*
 * Decodes the reply to a proposal: the partner's id and name, whether they agreed, a reason
 * string, then the pair id, couple date and m_nSmallRoleId.
 */
namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// The answer to the main player's proposal; on agreement, the new couple's details.
    /// </summary>
    public class GameMsg_S2C_GetCoupleReply : GameMsgBase
    {
        public uint m_RoleId;
        public string m_RoleName = string.Empty;
        public bool m_Agree;
        public string m_Reason = string.Empty;
        public uint m_PairId;
        public uint m_CoupleDate;
        public uint m_nSmallRoleId;

        public GameMsg_S2C_GetCoupleReply()
            : base(GameMsgType.MSG_S2C_GetCoupleReply)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
            m_RoleName = DataIn.GetPerfixString();
            m_Agree = DataIn.GetBool();
            m_Reason = DataIn.GetPerfixString();
            // These three are read even when m_Agree is false, because they follow the reason at
            // fixed places; it is up to the caller whether to use them.
            m_PairId = DataIn.GetUInt();
            m_CoupleDate = DataIn.GetUInt();
            m_nSmallRoleId = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetCoupleReply();
        }
    }
}
