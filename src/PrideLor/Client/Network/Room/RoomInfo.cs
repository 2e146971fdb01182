using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A dance room: id, name and password, whether the player hosts it, the chosen song, the dance mode and its members.
    /// </summary>
    public class RoomInfo
    {
        public uint m_nRoomID;
        public string m_strRoomName = string.Empty;
        public bool m_bHasPwd;
        public string m_strRoomPwd = string.Empty;
        public bool m_bIsHost;
        public byte m_nScene;
        public ushort m_nMusic;
        public byte m_nMode;
        public byte m_nLevel;
        public byte m_nDanceMode;
        public List<RoomPlayerInfo> m_ListPlayers = new List<RoomPlayerInfo>();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoomID = DataIn.GetUInt();
            m_strRoomName = DataIn.GetPerfixString();
            m_bHasPwd = DataIn.GetBool();
            m_strRoomPwd = DataIn.GetPerfixString();
            m_bIsHost = DataIn.GetBool();
            m_nScene = DataIn.GetByte();
            m_nMusic = DataIn.GetUShort();
            m_nMode = DataIn.GetByte();
            m_nLevel = DataIn.GetByte();
            m_nDanceMode = DataIn.GetByte();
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
