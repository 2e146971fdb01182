namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The answer to kicking a member out of the catwalk team.
    /// </summary>
    public class GameMsg_S2C_TShow_KickTeamMemberRes : GameMsgBase
    {
        public ETShowKickTeamMemberRes m_eResult;

        public GameMsg_S2C_TShow_KickTeamMemberRes()
            : base(GameMsgType.MSG_S2C_TShow_KickTeamMemberRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_eResult = (ETShowKickTeamMemberRes)DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_KickTeamMemberRes();
        }
    }
}
