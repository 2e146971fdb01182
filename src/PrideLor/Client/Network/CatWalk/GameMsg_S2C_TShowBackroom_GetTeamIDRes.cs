/*
 * Decodes a team id reply; the body is a single uint read into m_nTeamID, with no result code
 * beside it.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The catwalk team of the room.
    /// </summary>
    public class GameMsg_S2C_TShowBackroom_GetTeamIDRes : GameMsgBase
    {
        public uint m_nTeamID;

        public GameMsg_S2C_TShowBackroom_GetTeamIDRes()
            : base(GameMsgType.MSG_S2C_TShowBackroom_GetTeamIDRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nTeamID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShowBackroom_GetTeamIDRes();
        }
    }
}
