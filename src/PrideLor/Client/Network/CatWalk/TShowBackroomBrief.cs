using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    /// <summary>
    /// One catwalk backroom of the list: its team, name, scene and a sex byte per seat.
    /// </summary>
    public class TShowBackroomBrief {
        public uint m_nRoomID;
        public uint m_nTeamID;
        public string m_strRoomName = string.Empty;
        public ushort m_nSceneID;
        public List<byte> m_listPlayerSex = new List<byte>();

        public void doDecode(NetReadBuffer DataIn) {
            m_nRoomID = DataIn.GetUInt();
            m_nTeamID = DataIn.GetUInt();
            m_strRoomName = DataIn.GetPerfixString();
            m_nSceneID = DataIn.GetUShort();
            ushort len = DataIn.GetUShort();
            for (int i = 0; i < len; ++i) {
                m_listPlayerSex.Add(DataIn.GetByte());
            }
        }
    }
}
