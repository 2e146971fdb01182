/*
 * Decodes the answer to joining a catwalk team: a result byte cast to ETShowEnterTeamRes, then the
 * team id as a uint.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The answer to joining a catwalk team, and the team.
    /// </summary>
    public class GameMsg_S2C_TShow_EnterTeamRes : GameMsgBase
    {
        public ETShowEnterTeamRes m_eResult;
        public uint m_nTeamID;

        public GameMsg_S2C_TShow_EnterTeamRes()
            : base(GameMsgType.MSG_S2C_TShow_EnterTeamRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_eResult = (ETShowEnterTeamRes)DataIn.GetByte();
            // Always read after the result, whatever the result's value.
            m_nTeamID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_EnterTeamRes();
        }
    }
}
