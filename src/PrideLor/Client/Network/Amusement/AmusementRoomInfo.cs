/*
 * Describes an amusement room with its players, built either by decoding a server body or by
 * copying from a GroupAmuseRoomWholeInfo; only the copy sets m_isCatWalk to true.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.CatWalk;

namespace PrideLor.Client.Network.Amusement
{
    public class AmusementRoomInfo
    {
        public uint m_RoomID;
        public string m_RoomName = string.Empty;
        public string m_RoomPwd = string.Empty;
        public bool m_HasPwd;
        public uint m_HostID;
        public byte m_Capacity;
        public ushort m_SceneID;
        public byte m_Color;
        public bool m_isCatWalk;
        public List<AmusementPlayer> m_PlayerList = new List<AmusementPlayer>();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_RoomID = DataIn.GetUInt();
            m_RoomName = DataIn.GetPerfixString();
            m_RoomPwd = DataIn.GetPerfixString();
            m_HasPwd = DataIn.GetBool();
            m_HostID = DataIn.GetUInt();
            m_Capacity = DataIn.GetByte();
            // The scene ID is read from one byte and widened into the ushort field, so decoded
            // values stay within 0 to 255.
            m_SceneID = DataIn.GetByte();
            m_Color = DataIn.GetByte();
            // Clearing first stops a repeated decode from appending to the old players.
            m_PlayerList.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                AmusementPlayer player = new AmusementPlayer();
                player.doDecode(DataIn);
                m_PlayerList.Add(player);
            }
        }

        public static AmusementRoomInfo CreateAmusementRoomInfo(GroupAmuseRoomWholeInfo wholeInfo)
        {
            AmusementRoomInfo room = new AmusementRoomInfo();
            room.m_RoomID = wholeInfo.m_nRoomID;
            room.m_RoomName = wholeInfo.m_strRoomName;
            room.m_Capacity = wholeInfo.m_nCapacity;
            room.m_SceneID = wholeInfo.m_nSceneID;
            // Only ID, name, capacity, scene and players are copied; password, host, color and
            // m_HasPwd keep their defaults, and the new list holds the same player objects as
            // wholeInfo.
            room.m_PlayerList.AddRange(wholeInfo.m_listPlayers);
            room.m_isCatWalk = true;
            return room;
        }
    }
}
