/*
 * Decodes one chat line: channel and extra type bytes, sender id and name, receiver id and name,
 * the text, then a click-sex byte, voice and VIP flags, the VIP level and a cloth effect transform
 * id. The reads must keep this exact order, since each takes the next bytes of the stream.
 */
namespace PrideLor.Client.Network.Chat
{
    public class GameMsg_S2C_Chat : GameMsgBase
    {
        public byte m_nChannel;
        public byte m_nExtraType;
        public uint m_nSenderRoleID;
        public string m_strSenderName = string.Empty;
        public uint m_nRecivRoleID;
        public string m_strRecivRoleName = string.Empty;
        public string m_strText = string.Empty;
        public byte m_nClickSex;
        public bool m_bIsVoice;
        public bool m_bIsVIP;
        public ushort m_nVIPLevel;
        public uint m_ClothEffectTransformID;

        public GameMsg_S2C_Chat()
            : base(GameMsgType.MSG_S2C_CHAT)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nChannel = DataIn.GetByte();
            m_nExtraType = DataIn.GetByte();
            m_nSenderRoleID = DataIn.GetUInt();
            m_strSenderName = DataIn.GetPerfixString();
            m_nRecivRoleID = DataIn.GetUInt();
            m_strRecivRoleName = DataIn.GetPerfixString();
            // Sender, receiver and text strings all start empty, so none is null before decoding.
            m_strText = DataIn.GetPerfixString();
            m_nClickSex = DataIn.GetByte();
            m_bIsVoice = DataIn.GetBool();
            m_bIsVIP = DataIn.GetBool();
            m_nVIPLevel = DataIn.GetUShort();
            m_ClothEffectTransformID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_Chat();
        }
    }
}
