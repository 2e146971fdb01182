/*
 * Decodes one chunk of quest static data as a prefixed byte array, followed by a flag that tells
 * whether this is the last chunk.
 */
namespace PrideLor.Client.Network.Quest
{
    public class GameMsg_S2C_SendQuestNewStaticBinData : GameMsgBase
    {
        public byte[] m_szBinData = new byte[0];
        public bool m_bLastPack;

        public GameMsg_S2C_SendQuestNewStaticBinData()
            : base(GameMsgType.MSG_S2C_SendQuestNewStaticBinData)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_szBinData = DataIn.GetPerfixBytes();
            // The flag follows the bytes in the data, so it can be read only after the whole
            // chunk.
            m_bLastPack = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SendQuestNewStaticBinData();
        }
    }
}
