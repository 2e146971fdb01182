/*
 * Server result of answering a carpool invite. The whole body is the uint error code in
 * m_nErrorType, and doDecode always returns true.
 */
namespace PrideLor.Client.Network.Vehicle
{
    /// <summary>
    /// The result of answering a carpool invite (0: done).
    /// </summary>
    public class GameMsg_S2C_ReplyCarpoolVehicleRes : GameMsgBase
    {
        public uint m_nErrorType;

        public GameMsg_S2C_ReplyCarpoolVehicleRes()
            : base(GameMsgType.MSG_S2C_ReplyCarpoolVehicleRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ReplyCarpoolVehicleRes();
        }
    }
}
