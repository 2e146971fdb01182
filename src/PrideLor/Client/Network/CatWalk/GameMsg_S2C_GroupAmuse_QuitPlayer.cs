/*
 * Decodes a player leaving a group amusement room; the body is one uint, the role id of the player
 * who left.
 */
namespace PrideLor.Client.Network.CatWalk
{
    public class GameMsg_S2C_GroupAmuse_QuitPlayer : GameMsgBase
    {
        public uint m_nQuitRoleID;

        public GameMsg_S2C_GroupAmuse_QuitPlayer()
            : base(GameMsgType.MSG_S2C_GroupAmuse_QuitPlayer)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nQuitRoleID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GroupAmuse_QuitPlayer();
        }
    }
}
