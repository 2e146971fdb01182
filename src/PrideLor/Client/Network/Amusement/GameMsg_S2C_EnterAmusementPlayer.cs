/*
 * Decodes the notice that a player entered the amusement room; AmusementPlayer.doDecode reads the
 * whole body.
 */
namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_S2C_EnterAmusementPlayer : GameMsgBase
    {
        /// <summary>
        /// Allocated with the message, so doDecode fills an existing object and needs no null
        /// check.
        /// </summary>
        public AmusementPlayer m_PlayerInfo = new AmusementPlayer();

        public GameMsg_S2C_EnterAmusementPlayer()
            : base(GameMsgType.MSG_S2C_AmuseEnterPlayer)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_PlayerInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EnterAmusementPlayer();
        }
    }
}
