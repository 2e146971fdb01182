/*
 * Server carpool invite, decoded in order: vehicle id, inviter id, inviter name string, then scene
 * id.
 */
namespace PrideLor.Client.Network.Vehicle
{
    /// <summary>
    /// An invite to ride in another player's vehicle.
    /// </summary>
    public class GameMsg_S2C_ReceiveCarpoolVehicle : GameMsgBase
    {
        public uint m_nVehicleID;
        public uint m_nInviterID;
        public string m_strInviterName = string.Empty;
        public uint m_nSceneID;

        public GameMsg_S2C_ReceiveCarpoolVehicle()
            : base(GameMsgType.MSG_S2C_ReceiveCarpoolVehicle)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nVehicleID = DataIn.GetUInt();
            m_nInviterID = DataIn.GetUInt();
            // The name sits between two uint fields, so the scene id is read only after the whole
            // string has been consumed.
            m_strInviterName = DataIn.GetPerfixString();
            m_nSceneID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ReceiveCarpoolVehicle();
        }
    }
}
