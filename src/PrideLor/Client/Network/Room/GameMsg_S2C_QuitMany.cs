/*
 * Decodes several members leaving at once: one part byte, a ushort-counted list of seat bytes, the
 * host's part, seat and state, then the room password; CreateMsg gives the blank instance that
 * doDecode fills.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// Several members of one part left the room: their seats, then the new host's (NoType if the host stays) and the room password.
    /// </summary>
    public class GameMsg_S2C_QuitMany : GameMsgBase
    {
        public byte m_nRoleRoomType;
        public List<byte> m_lstRoleRoomPos = new List<byte>();
        public byte m_nHostRoomType;
        public byte m_nHostRoomPos;
        public byte m_nHostRoomState;
        public string m_strRoomPwd = string.Empty;

        public GameMsg_S2C_QuitMany()
            : base(GameMsgType.MSG_S2C_QuitMany)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleRoomType = DataIn.GetByte();
            // Cleared first, so decoding the same instance again replaces the seats rather than
            // appending.
            m_lstRoleRoomPos.Clear();
            ushort lstRoleRoomPosCount = DataIn.GetUShort();
            // With count 2, two seat bytes are read before the host's part; with 0 the loop is
            // skipped.
            for (int i = 0; i < lstRoleRoomPosCount; ++i)
            {
                m_lstRoleRoomPos.Add(DataIn.GetByte());
            }
            m_nHostRoomType = DataIn.GetByte();
            m_nHostRoomPos = DataIn.GetByte();
            m_nHostRoomState = DataIn.GetByte();
            m_strRoomPwd = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuitMany();
        }
    }
}
