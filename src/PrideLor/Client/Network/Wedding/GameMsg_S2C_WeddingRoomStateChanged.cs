/*
 * Server notice that the wedding room state changed. The body is a single flag, read as a bool.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_WeddingRoomStateChanged : GameMsgBase
    {
        public bool m_IsValid;

        public GameMsg_S2C_WeddingRoomStateChanged()
            : base(GameMsgType.MSG_S2C_WeddingRoomStateChanged)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The whole body is one bool; doDecode returns true unconditionally.
            m_IsValid = DataIn.GetBool();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_WeddingRoomStateChanged();
        }
    }
}
