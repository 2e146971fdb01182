/*
 * Decodes the answer to leaving the catwalk team. The whole body is one byte, cast to
 * ETShowExitTeamRes without checking that it names a member.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The answer to leaving the catwalk team.
    /// </summary>
    public class GameMsg_S2C_TShow_ExitTeamRes : GameMsgBase
    {
        public ETShowExitTeamRes m_eResult;

        public GameMsg_S2C_TShow_ExitTeamRes()
            : base(GameMsgType.MSG_S2C_TShow_ExitTeamRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_eResult = (ETShowExitTeamRes)DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_ExitTeamRes();
        }
    }
}
