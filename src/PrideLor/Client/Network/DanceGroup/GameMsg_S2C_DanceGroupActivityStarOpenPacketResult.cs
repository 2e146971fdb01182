/*
 * Names the star level whose packet was opened. The level is read as one unsigned short.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    public class GameMsg_S2C_DanceGroupActivityStarOpenPacketResult : GameMsgBase
    {
        public ushort m_nStarLevel;

        public GameMsg_S2C_DanceGroupActivityStarOpenPacketResult()
            : base(GameMsgType.MSG_S2C_DanceGroupActivityStarOpenPacketResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // No result code is read and the method always returns true, so the message itself
            // signals that the packet was opened.
            m_nStarLevel = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupActivityStarOpenPacketResult();
        }
    }
}
