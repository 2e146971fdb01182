/*
 * Decodes the allowed currencies as a counted list of signed 32-bit ids, cleared and rebuilt on
 * each decode.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Currency
{
    /// <summary>
    /// The currencies the store may charge in.
    /// </summary>
    public class GameMsg_S2C_AllowCurrencyList : GameMsgBase
    {
        public List<int> m_ListCurrency = new List<int>();

        public GameMsg_S2C_AllowCurrencyList()
            : base(GameMsgType.MSG_S2C_AllowCurrencyList)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ListCurrency.Clear();
            ushort listCurrencyCount = DataIn.GetUShort();
            for (int i = 0; i < listCurrencyCount; ++i)
            {
                // Duplicates are kept as sent and the order follows the stream; a count of zero
                // leaves the list empty.
                m_ListCurrency.Add(DataIn.GetInt());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AllowCurrencyList();
        }
    }
}
