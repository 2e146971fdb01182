/*
 * Decodes the partner's data in a fixed order: a uint ID, the name as a prefixed string, a sex
 * byte, a VIP flag, and then the VIP level as a ushort.
 */
namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_HeartBeatMakeFriend : GameMsgBase
    {
        public uint m_PartnerID;
        /// <summary>
        /// Empty until decoded, so it is never null.
        /// </summary>
        public string m_PartnerName = string.Empty;
        public byte m_PartnerSex;
        public bool m_PartnerIsVIP;
        /// <summary>
        /// Read even when the VIP flag is false, because the level always follows the flag in the
        /// data.
        /// </summary>
        public ushort m_PartnerVIPLev;

        public GameMsg_S2C_HeartBeatMakeFriend()
            : base(GameMsgType.MSG_S2C_HeartBeatMakeFriend)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_PartnerID = DataIn.GetUInt();
            m_PartnerName = DataIn.GetPerfixString();
            m_PartnerSex = DataIn.GetByte();
            m_PartnerIsVIP = DataIn.GetBool();
            m_PartnerVIPLev = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_HeartBeatMakeFriend();
        }
    }
}
