namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The result of asking for the teams' cloth groups.
    /// </summary>
    public class GameMsg_S2C_TShow_RequestTeamClothGroupRes : GameMsgBase
    {
        public TShowGetTeamClothGroupRes m_eResult;

        public GameMsg_S2C_TShow_RequestTeamClothGroupRes()
            : base(GameMsgType.MSG_S2C_TShow_RequestTeamClothGroupRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_eResult = (TShowGetTeamClothGroupRes)DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_RequestTeamClothGroupRes();
        }
    }
}
