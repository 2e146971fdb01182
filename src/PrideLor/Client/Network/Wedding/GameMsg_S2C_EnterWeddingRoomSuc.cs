/*
 * Server reply for entering a wedding room: room id, type, password string, remaining time, two
 * flags, then a ushort count and that many WeddingRoomPlayer records.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Wedding
{
    /// <summary>
    /// The wedding room the player entered, with the players already in it.
    /// </summary>
    public class GameMsg_S2C_EnterWeddingRoomSuc : GameMsgBase
    {
        public uint m_RoomId;
        public byte m_RoomType;
        public string m_RoomPwd = string.Empty;
        public uint m_TimeRemain;
        public bool m_IsValid;
        public bool m_IsStart;
        public List<WeddingRoomPlayer> m_PlayerList = new List<WeddingRoomPlayer>();

        public GameMsg_S2C_EnterWeddingRoomSuc()
            : base(GameMsgType.MSG_S2C_EnterWeddingRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoomId = DataIn.GetUInt();
            m_RoomType = DataIn.GetByte();
            m_RoomPwd = DataIn.GetPerfixString();
            m_TimeRemain = DataIn.GetUInt();
            // Two flags in a row: first m_IsValid, then m_IsStart.
            m_IsValid = DataIn.GetBool();
            m_IsStart = DataIn.GetBool();

            // A count of zero skips the loop. Each WeddingRoomPlayer reads its own bytes through
            // DoDecode, so the count must match the records that follow.
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                WeddingRoomPlayer player = new WeddingRoomPlayer();
                player.DoDecode(DataIn);
                m_PlayerList.Add(player);
            }

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EnterWeddingRoomSuc();
        }
    }
}
