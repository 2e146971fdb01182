/*
 * Decodes the find-player settings: one first-level byte, then a ushort count of key and value
 * byte pairs stored in m_DicSearchSecondLevel.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_FindPlayer : GameMsgBase
    {
        public byte m_SearchFirst;
        public Dictionary<byte, byte> m_DicSearchSecondLevel = new Dictionary<byte, byte>();

        public GameMsg_S2C_FindPlayer()
            : base(GameMsgType.MSG_S2C_FindPlayerSetting)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_SearchFirst = DataIn.GetByte();
            m_DicSearchSecondLevel.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                // The key is read into a local before its value, which keeps the wire order
                // explicit.
                byte key = DataIn.GetByte();
                // A repeated key overwrites the earlier value, so the dictionary can end with
                // fewer entries than count. For example, pairs (1,2) and (1,5) leave only key 1
                // with value 5.
                m_DicSearchSecondLevel[key] = DataIn.GetByte();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FindPlayer();
        }
    }
}
