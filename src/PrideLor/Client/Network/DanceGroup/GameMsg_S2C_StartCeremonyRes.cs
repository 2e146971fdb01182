/*
 * Decodes the answer to starting a ceremony: an error byte, then a counted list of rookies, each
 * decoded by CeremonyRookieInfo.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The ceremony has started: an error (0 none), then the rookies to be praised.
    /// </summary>
    public class GameMsg_S2C_StartCeremonyRes : GameMsgBase
    {
        public byte m_nErrorType;
        public List<CeremonyRookieInfo> m_ListRookieInfos = new List<CeremonyRookieInfo>();

        public GameMsg_S2C_StartCeremonyRes()
            : base(GameMsgType.MSG_S2C_StartCeremonyRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            // The rookie count is read whatever the error, so even a failed start carries a count.
            // A count of 0 leaves the list empty after this clear, and each rookie must consume
            // exactly its own bytes.
            m_ListRookieInfos.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                CeremonyRookieInfo info = new CeremonyRookieInfo();
                info.doDecode(DataIn);
                m_ListRookieInfos.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_StartCeremonyRes();
        }
    }
}
