/*
 * Decodes an optional zone, where a leading bool says whether a LanternInstanceZoneInfo follows.
 */
namespace PrideLor.Client.Network.Lantern
{
    public class GameMsg_S2C_SendInstanceZoneInfo : GameMsgBase
    {
        public LanternInstanceZoneInfo m_ZoneInfo;

        public GameMsg_S2C_SendInstanceZoneInfo()
            : base(GameMsgType.MSG_S2C_SendInstanceZoneInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The field is reset to null first, so when the flag is false m_ZoneInfo is null and
            // handlers must check it before use.
            m_ZoneInfo = null;
            if (DataIn.GetBool())
            {
                m_ZoneInfo = new LanternInstanceZoneInfo();
                m_ZoneInfo.doDecode(DataIn);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SendInstanceZoneInfo();
        }
    }
}
