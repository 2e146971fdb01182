/*
 * Server update of the player's VIP state. The body is one CVIPInfo, decoded in place into a field
 * built with the message.
 */
namespace PrideLor.Client.Network.VIP
{
    public class GameMsg_S2C_UpdateVIPInfo : GameMsgBase
    {
        public CVIPInfo m_vipInfo = new CVIPInfo();

        public GameMsg_S2C_UpdateVIPInfo()
            : base(GameMsgType.MSG_S2C_UpdateVIPInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_vipInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateVIPInfo();
        }
    }
}
