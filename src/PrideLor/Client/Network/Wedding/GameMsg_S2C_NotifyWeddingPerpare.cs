/*
 * Server notice that a wedding is being prepared. The body has four fields: a signed line id, a
 * line name string, an unsigned room id and an unsigned time.
 */
namespace PrideLor.Client.Network.Wedding
{

    public class GameMsg_S2C_NotifyWeddingPerpare : GameMsgBase
    {

        public int m_LineId;
        public string m_strLineName = string.Empty;
        public uint m_RoomId;
        public uint m_Time;
        
        public GameMsg_S2C_NotifyWeddingPerpare()
        : base(GameMsgType.MSG_S2C_NotifyWeddingPerpare)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The fields are read in their wire order, so adding or moving a read shifts every
            // field after it.
            m_LineId = DataIn.GetInt();
            m_strLineName = DataIn.GetPerfixString();
            m_RoomId = DataIn.GetUInt();
            m_Time = DataIn.GetUInt();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NotifyWeddingPerpare();
        }

    }
}
