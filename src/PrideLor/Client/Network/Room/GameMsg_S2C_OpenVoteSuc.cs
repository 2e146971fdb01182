/*
 * Server reply for the open-vote setting that carries a single flag, read with GetBool. doDecode
 * reads nothing more and always returns true.
 */
namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_OpenVoteSuc : GameMsgBase
    {
        public bool m_OpenVote;

        public GameMsg_S2C_OpenVoteSuc()
            : base(GameMsgType.MSG_S2C_OpenVoteSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_OpenVote = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_OpenVoteSuc();
        }
    }
}
