/*
 * Receives a byte array of extended item data. doDecode stores whatever GetPerfixBytes returns
 * into m_szExtendItemBinData.
 */
namespace PrideLor.Client.Network.Item
{
    public class GameMsg_S2C_SynExtendItemBinData : GameMsgBase
    {
        /// <summary>
        /// Starts as an empty array, so the field is non-null before any decode.
        /// </summary>
        public byte[] m_szExtendItemBinData = new byte[0];

        public GameMsg_S2C_SynExtendItemBinData()
            : base(GameMsgType.MSG_S2C_SynExtendItemBinData)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_szExtendItemBinData = DataIn.GetPerfixBytes();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SynExtendItemBinData();
        }
    }
}
