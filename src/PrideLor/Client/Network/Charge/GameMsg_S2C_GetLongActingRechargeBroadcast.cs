using System.Collections.Generic;

namespace PrideLor.Client.Network.Charge
{
    public class GameMsg_S2C_GetLongActingRechargeBroadcast : GameMsgBase
    {
        public List<string> m_listRoleNames = new List<string>();

        public GameMsg_S2C_GetLongActingRechargeBroadcast()
            : base(GameMsgType.MSG_S2C_GetLongActingRechargeBroadcast)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_listRoleNames.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                m_listRoleNames.Add(DataIn.GetPerfixString());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetLongActingRechargeBroadcast();
        }
    }
}
