using PrideLor.Client.Network.CatWalk;

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// One room of the hall's room list. m_PlayerSex holds a byte per seat: 1 male, 2 female, 0 empty.
    /// </summary>
    public class AmusementRoomBrief
    {
        public uint m_RoomID;
        public string m_RoomName = string.Empty;
        public bool m_HasPwd;
        public ushort m_Scene;
        public byte m_Color;
        public byte[] m_PlayerSex = new byte[0];
        public bool m_isCatWalk;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_RoomID = DataIn.GetUInt();
            m_RoomName = DataIn.GetPerfixString();
            m_HasPwd = DataIn.GetBool();
            m_Scene = DataIn.GetUShort();
            m_Color = DataIn.GetByte();
            m_PlayerSex = DataIn.GetPerfixBytes();
        }

        /// <summary>
        /// A catwalk backroom as a hall room: no password, no style.
        /// </summary>
        public static AmusementRoomBrief CreateAmusementRoomBrief(TShowBackroomBrief brief)
        {
            AmusementRoomBrief room = new AmusementRoomBrief();
            room.m_RoomID = brief.m_nRoomID;
            room.m_RoomName = brief.m_strRoomName;
            room.m_Scene = brief.m_nSceneID;
            room.m_PlayerSex = brief.m_listPlayerSex.ToArray();
            room.m_isCatWalk = true;
            return room;
        }
    }
}
