namespace PrideLor.Client.Network
{
    /// <summary>
    /// Base of every message: its type, and the body it writes or reads.
    /// </summary>
    public class GameMsgBase
    {
        public GameMsgType m_MsgType;

        public GameMsgBase(GameMsgType msgType)
        {
            m_MsgType = msgType;
        }

        public GameMsgType msgType
        {
            get { return m_MsgType; }
        }

        public virtual bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }

        public virtual bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }
    }
}
