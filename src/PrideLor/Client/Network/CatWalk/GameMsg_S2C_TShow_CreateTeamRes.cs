/*
 * Decodes the result of creating a catwalk team: one byte cast to ETShowCreateTeamRes.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The answer to creating a catwalk team.
    /// </summary>
    public class GameMsg_S2C_TShow_CreateTeamRes : GameMsgBase
    {
        public ETShowCreateTeamRes m_eResult;

        public GameMsg_S2C_TShow_CreateTeamRes()
            : base(GameMsgType.MSG_S2C_TShow_CreateTeamRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The enum cast does no checking, so an unknown byte is kept as an unnamed value.
            m_eResult = (ETShowCreateTeamRes)DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_CreateTeamRes();
        }
    }
}
