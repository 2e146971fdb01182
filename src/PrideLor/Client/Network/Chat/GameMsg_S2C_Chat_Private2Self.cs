/*
 * Decodes a private chat line: role id, name, text, click-sex byte, voice and VIP flags, VIP
 * level, then a cloth effect transform id.
 */
namespace PrideLor.Client.Network.Chat
{
    public class GameMsg_S2C_Chat_Private2Self : GameMsgBase
    {
        public uint m_nRoleID;
        public string m_strName = string.Empty;
        public string m_strTxt = string.Empty;
        public byte m_nClickSex;
        public bool m_bIsVoice;
        public bool m_bIsVip;
        public ushort m_nVipLev;
        public uint m_ClothEffectTransformID;

        public GameMsg_S2C_Chat_Private2Self()
            : base(GameMsgType.MSG_S2C_CHAT_PRIVTOSELF)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The layout matches GameMsg_S2C_Chat from the text onward but has no channel, extra
            // type or receiver fields before it, so one reader cannot decode both.
            m_nRoleID = DataIn.GetUInt();
            m_strName = DataIn.GetPerfixString();
            m_strTxt = DataIn.GetPerfixString();
            m_nClickSex = DataIn.GetByte();
            m_bIsVoice = DataIn.GetBool();
            m_bIsVip = DataIn.GetBool();
            m_nVipLev = DataIn.GetUShort();
            m_ClothEffectTransformID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_Chat_Private2Self();
        }
    }
}
