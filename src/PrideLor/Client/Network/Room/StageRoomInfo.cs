/*
 * Stage room record decoded in a fixed order: uint room id, byte scene, ushort song, byte mode,
 * byte level, then a ushort count of StageRoomPlayerInfo entries.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A dance group stage room (boss fight, challenge storey): id, scene, song, mode, level, dancers.
    /// </summary>
    public class StageRoomInfo
    {
        public uint m_nRoomID;
        public byte m_nSceneID;
        public ushort m_nSongID;
        public byte m_nMode;
        public byte m_nLevel;
        public List<StageRoomPlayerInfo> m_ListPlayers = new List<StageRoomPlayerInfo>();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoomID = DataIn.GetUInt();
            m_nSceneID = DataIn.GetByte();
            m_nSongID = DataIn.GetUShort();
            m_nMode = DataIn.GetByte();
            m_nLevel = DataIn.GetByte();
            // Cleared first so a record decoded twice lists only the latest players. Each
            // StageRoomPlayerInfo reads its own bytes, and the count, from 0 to 65535, sets how
            // many are read.
            m_ListPlayers.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                StageRoomPlayerInfo player = new StageRoomPlayerInfo();
                player.doDecode(DataIn);
                m_ListPlayers.Add(player);
            }
        }
    }
}
