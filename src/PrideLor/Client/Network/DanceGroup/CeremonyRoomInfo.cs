using System.Collections.Generic;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The players of a ceremony room: a ushort count, then each player.
    /// </summary>
    public class CeremonyRoomInfo
    {
        public List<CeremonyRoomPlayer> m_ListPlayers = new List<CeremonyRoomPlayer>();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_ListPlayers.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                CeremonyRoomPlayer player = new CeremonyRoomPlayer();
                player.doDecode(DataIn);
                m_ListPlayers.Add(player);
            }
        }
    }
}
