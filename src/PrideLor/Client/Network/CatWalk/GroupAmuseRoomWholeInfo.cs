/*
 * Decodes one amusement room's details: id, name, capacity, scene, then a counted list of players,
 * each filled by AmusementPlayer.doDecode from the same buffer.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Amusement;

namespace PrideLor.Client.Network.CatWalk
{
    public class GroupAmuseRoomWholeInfo
    {
        public uint m_nRoomID;
        public string m_strRoomName = string.Empty;
        public byte m_nCapacity;
        public ushort m_nSceneID;
        public List<AmusementPlayer> m_listPlayers = new List<AmusementPlayer>();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoomID = DataIn.GetUInt();
            // The name starts as an empty string, so it is never null even before decoding.
            m_strRoomName = DataIn.GetPerfixString();
            m_nCapacity = DataIn.GetByte();
            m_nSceneID = DataIn.GetUShort();
            // Cleared so a second decode replaces the players rather than appending to them.
            m_listPlayers.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                AmusementPlayer player = new AmusementPlayer();
                player.doDecode(DataIn);
                m_listPlayers.Add(player);
            }
        }
    }
}
