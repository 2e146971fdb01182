/*
 * Server notice that a player entered the wedding room. The whole body is decoded by the
 * WeddingRoomPlayer object created with the message.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_EnterWeddingPlayer : GameMsgBase
    {
        /// <summary>
        /// Created with the message, so doDecode can fill it without checking for null.
        /// </summary>
        public WeddingRoomPlayer m_PlayerInfo = new WeddingRoomPlayer();

        public GameMsg_S2C_EnterWeddingPlayer()
        : base(GameMsgType.MSG_S2C_EnterWeddingPlayer)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_PlayerInfo.DoDecode(DataIn);

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EnterWeddingPlayer();
        }
    }
}
