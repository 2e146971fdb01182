/*
 * Decodes the room's new color as a single byte into mRoomColor; the message carries nothing else.
 */
namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_ChangeRoomColor : GameMsgBase
    {
        public byte mRoomColor;

        public GameMsg_S2C_ChangeRoomColor()
            : base(GameMsgType.MSG_S2C_ChangeRoomColor)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            mRoomColor = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeRoomColor();
        }
    }
}
