/*
 * Encodes the login request: three single bytes, then five length-prefixed UTF-8 strings, in the
 * order the fields are declared. This message only encodes. When there is no connection yet,
 * NetworkMgr.SendMsg keeps it as the pending login message.
 */
namespace PrideLor.Client.Network.Login
{
    /// <summary>
    /// A platform account's login: package, charge version, platform id, then the account's strings.
    /// </summary>
    public class GameMsg_C2S_Login : GameMsgBase
    {
        public byte m_PackageType;
        public byte m_nVID;
        public byte m_nPID;
        public string m_nPUID = string.Empty;
        public string m_strToken = string.Empty;
        public string m_strAccountName = string.Empty;
        public string m_arPwd = string.Empty;
        public string m_phoneNumber = string.Empty;

        public GameMsg_C2S_Login()
            : base(GameMsgType.MSG_ACCOUNT_Login)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_PackageType);
            DataOut.PutByte(m_nVID);
            DataOut.PutByte(m_nPID);
            // PutString writes a ushort byte count and then the UTF-8 bytes, and it sends a null
            // field as an empty string.
            DataOut.PutString(m_nPUID);
            DataOut.PutString(m_strToken);
            DataOut.PutString(m_strAccountName);
            DataOut.PutString(m_arPwd);
            DataOut.PutString(m_phoneNumber);
            return true;
        }
    }
}
