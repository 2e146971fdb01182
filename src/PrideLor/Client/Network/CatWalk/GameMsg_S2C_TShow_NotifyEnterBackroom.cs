/*
 * Decodes the backroom notice: room type then room id, both as uints.
 * GameMsg_C2S_GroupAmuse_TryEnterRoom writes the same two fields in the same order and types, so
 * the pair can be sent back unchanged.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The backroom the team may enter now.
    /// </summary>
    public class GameMsg_S2C_TShow_NotifyEnterBackroom : GameMsgBase
    {
        public uint m_nRoomType;
        public uint m_nRoomID;

        public GameMsg_S2C_TShow_NotifyEnterBackroom()
            : base(GameMsgType.MSG_S2C_TShow_NotifyEnterBackroom)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoomType = DataIn.GetUInt();
            m_nRoomID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_NotifyEnterBackroom();
        }
    }
}
