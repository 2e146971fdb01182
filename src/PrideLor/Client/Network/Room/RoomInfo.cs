using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A dance room: id, name and password, whether the player hosts it, the chosen song, the dance mode and its members.
    /// </summary>
    public class RoomInfo
    {
        public uint m_nRoomID;
        public bool m_bIsHost;
        public byte m_nMode;
        public List<RoomPlayerInfo> m_ListPlayers = new List<RoomPlayerInfo>();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoomID = DataIn.GetUInt();
            DataIn.GetPerfixString();
            DataIn.GetBool();
            DataIn.GetPerfixString();
            m_bIsHost = DataIn.GetBool();
            DataIn.GetByte();
            DataIn.GetUShort();
            m_nMode = DataIn.GetByte();
            DataIn.GetByte();
            DataIn.GetByte();
            m_ListPlayers.Clear();
            ushort listPlayersCount = DataIn.GetUShort();
            for (int i = 0; i < listPlayersCount; ++i)
            {
                RoomPlayerInfo item = new RoomPlayerInfo();
                item.doDecode(DataIn);
                m_ListPlayers.Add(item);
            }
        }
    }
}
