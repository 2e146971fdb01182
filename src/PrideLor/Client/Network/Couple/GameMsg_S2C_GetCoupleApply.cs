/*
 * Decodes a proposal: the proposer's role id, then their name as a prefixed string.
 */
namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// A player proposes to the main player.
    /// </summary>
    public class GameMsg_S2C_GetCoupleApply : GameMsgBase
    {
        public uint m_RoleId;
        public string m_RoleName = string.Empty;

        public GameMsg_S2C_GetCoupleApply()
            : base(GameMsgType.MSG_S2C_GetCoupleApply)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The id comes first; reading the name first would take the id's bytes as the string's
            // prefix.
            m_RoleId = DataIn.GetUInt();
            m_RoleName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetCoupleApply();
        }
    }
}
