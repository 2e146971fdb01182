/*
 * Decodes a lantern invitation: the inviter's id, name and VIP state, then the zone name, the
 * main-stage flag, and the zone and stage indexes.
 */
namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// A friend invites the player to a lantern stage.
    /// </summary>
    public class GameMsg_S2C_GetLanternRequest : GameMsgBase
    {
        public uint m_InviterId;
        public string m_InviterName = string.Empty;
        public bool m_IsVIP;
        public byte m_VIPLevel;
        public string m_ZoneName = string.Empty;
        public bool m_IsMainStage;
        public byte m_ZoneIndex;
        public byte m_StageIndex;

        public GameMsg_S2C_GetLanternRequest()
            : base(GameMsgType.MSG_S2C_GetLanternRequest)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_InviterId = DataIn.GetUInt();
            m_InviterName = DataIn.GetPerfixString();
            // Each bool is one byte, and NetReadBuffer.GetBool reads any nonzero byte as true.
            m_IsVIP = DataIn.GetBool();
            m_VIPLevel = DataIn.GetByte();
            m_ZoneName = DataIn.GetPerfixString();
            m_IsMainStage = DataIn.GetBool();
            // The zone and stage indexes are single bytes, so each lies in 0 to 255.
            m_ZoneIndex = DataIn.GetByte();
            m_StageIndex = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetLanternRequest();
        }
    }
}
