/*
 * Consumes a broadcast made of a counted list of prefixed strings.
 */
namespace PrideLor.Client.Network.Charge
{
    public class GameMsg_S2C_GetLongActingRechargeBroadcast : GameMsgBase
    {
        public GameMsg_S2C_GetLongActingRechargeBroadcast()
            : base(GameMsgType.MSG_S2C_GetLongActingRechargeBroadcast)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                // Each string is read and dropped so the buffer moves past it; nothing from the
                // message is kept.
                DataIn.GetPerfixString();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetLongActingRechargeBroadcast();
        }
    }
}
