/*
 * Decodes a player joining a group amusement room. It uses AmusementPlayer from the Amusement
 * namespace, so both kinds of room share one player layout.
 */
using PrideLor.Client.Network.Amusement;

namespace PrideLor.Client.Network.CatWalk
{
    public class GameMsg_S2C_GroupAmuse_EnterPlayer : GameMsgBase
    {
        public AmusementPlayer m_playerInfo = new AmusementPlayer();

        public GameMsg_S2C_GroupAmuse_EnterPlayer()
            : base(GameMsgType.MSG_S2C_GroupAmuse_EnterPlayer)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_playerInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GroupAmuse_EnterPlayer();
        }
    }
}
