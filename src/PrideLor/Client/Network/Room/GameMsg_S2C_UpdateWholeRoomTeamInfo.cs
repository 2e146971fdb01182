/*
 * Server message with the room's full team picture: one byte for the dance mode, then a ushort
 * count and that many RoleRoomTeamInfo records.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The room's dance mode and every dancer's team.
    /// </summary>
    public class GameMsg_S2C_UpdateWholeRoomTeamInfo : GameMsgBase
    {
        public byte m_RoomDanceMode;
        public List<RoleRoomTeamInfo> m_ListRoleRoomTeamInfo = new List<RoleRoomTeamInfo>();

        public GameMsg_S2C_UpdateWholeRoomTeamInfo()
            : base(GameMsgType.MSG_S2C_UpdateWholeRoomTeamInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoomDanceMode = DataIn.GetByte();
            // Cleared before filling so a reused message holds only this update. A count of 0
            // leaves the list empty, and the ushort count caps it at 65535 entries.
            m_ListRoleRoomTeamInfo.Clear();
            ushort listRoleRoomTeamInfoCount = DataIn.GetUShort();
            for (int i = 0; i < listRoleRoomTeamInfoCount; ++i)
            {
                RoleRoomTeamInfo item = new RoleRoomTeamInfo();
                item.doDecode(DataIn);
                m_ListRoleRoomTeamInfo.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateWholeRoomTeamInfo();
        }
    }
}
