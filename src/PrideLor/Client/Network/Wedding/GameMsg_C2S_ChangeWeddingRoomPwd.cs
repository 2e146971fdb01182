/*
 * Client request that carries a new wedding room password, encoded as a single string.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_C2S_ChangeWeddingRoomPwd : GameMsgBase
    {
        /// <summary>
        /// Starts as an empty string, so encoding without assigning it writes an empty password,
        /// not null.
        /// </summary>
        public string m_NewPwd = string.Empty;

        public GameMsg_C2S_ChangeWeddingRoomPwd()
            : base(GameMsgType.MSG_C2S_ChangeWeddingRoomPwd)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutString(m_NewPwd);

            return true;
        }
    }
}
