/*
 * Decodes the nearby-player list: a type byte, then a ushort count and that many NearbyPlayer
 * records. Each record is read by NearbyPlayer.doDecode.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_NearbyPlayers : GameMsgBase
    {
        public byte m_LBSGetInfoType;
        public List<NearbyPlayer> m_NearbyPlayers = new List<NearbyPlayer>();

        public GameMsg_S2C_NearbyPlayers()
            : base(GameMsgType.MSG_S2C_NearbyPlayers)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The type byte comes before the count on the wire, so it is read before the list is
            // cleared and filled.
            m_LBSGetInfoType = DataIn.GetByte();
            m_NearbyPlayers.Clear();
            // A count of zero gives an empty list.
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                NearbyPlayer item = new NearbyPlayer();
                item.doDecode(DataIn);
                m_NearbyPlayers.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NearbyPlayers();
        }
    }
}
