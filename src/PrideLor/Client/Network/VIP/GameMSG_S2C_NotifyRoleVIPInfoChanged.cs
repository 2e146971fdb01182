/*
 * Server notice that a role's VIP state changed, sent under the
 * MSG_S2C_NotifyRoleVIPInfoChangedNew type. It is read in order: role id, VIP flag, then VIP level
 * as a ushort.
 */
namespace PrideLor.Client.Network.VIP
{
    public class GameMSG_S2C_NotifyRoleVIPInfoChanged : GameMsgBase
    {
        public uint m_nRoleID;
        public bool m_bIsVIP;
        public ushort m_nVIPLevel;

        public GameMSG_S2C_NotifyRoleVIPInfoChanged()
            : base(GameMsgType.MSG_S2C_NotifyRoleVIPInfoChangedNew)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_bIsVIP = DataIn.GetBool();
            m_nVIPLevel = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMSG_S2C_NotifyRoleVIPInfoChanged();
        }
    }
}
