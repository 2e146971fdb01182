namespace PrideLor.Client.Network.Login
{
    /// <summary>
    /// Tells the server the signed-in account is a guest: the user type's number.
    /// </summary>
    public class GameMsg_C2S_GuestSignInfo : GameMsgBase
    {
        public byte m_UserType;

        public GameMsg_C2S_GuestSignInfo()
            : base(GameMsgType.MSG_C2S_GuestSignInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_UserType);
            return true;
        }
    }
}
