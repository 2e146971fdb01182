/*
 * Decodes the result of deleting show outfits: a result byte cast to ETShowErrorCode, then a
 * ushort count and that many one-byte indexes.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The result of deleting show outfits, with the indexes of the outfits deleted.
    /// </summary>
    public class GameMsg_S2C_TShow_DeleteClothGroupRes : GameMsgBase
    {
        public ETShowErrorCode m_eResult;
        public List<byte> m_listGroups = new List<byte>();

        public GameMsg_S2C_TShow_DeleteClothGroupRes()
            : base(GameMsgType.MSG_S2C_TShow_DeleteClothGroupRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_eResult = (ETShowErrorCode)DataIn.GetByte();
            // Cleared first, so a reused instance holds only this reply's indexes. A count of zero
            // leaves the list empty, not null.
            m_listGroups.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                m_listGroups.Add(DataIn.GetByte());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_DeleteClothGroupRes();
        }
    }
}
