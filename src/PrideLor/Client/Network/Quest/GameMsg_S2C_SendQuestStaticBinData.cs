/*
 * Decodes quest static data as one prefixed byte array into m_szBinData; unlike the newer message,
 * there is no last-chunk flag.
 */
namespace PrideLor.Client.Network.Quest
{
    public class GameMsg_S2C_SendQuestStaticBinData : GameMsgBase
    {
        /// <summary>
        /// Starts as an empty array, so it is never null before decoding.
        /// </summary>
        public byte[] m_szBinData = new byte[0];

        public GameMsg_S2C_SendQuestStaticBinData()
            : base(GameMsgType.MSG_S2C_SendQuestStaticBinData)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_szBinData = DataIn.GetPerfixBytes();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SendQuestStaticBinData();
        }
    }
}
