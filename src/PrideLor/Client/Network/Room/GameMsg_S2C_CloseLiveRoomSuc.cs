/*
 * Marks the closing of the live room; it declares no fields and no doDecode, so only its message
 * type arrives.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The live room is closing.
    /// </summary>
    public class GameMsg_S2C_CloseLiveRoomSuc : GameMsgBase
    {
        public GameMsg_S2C_CloseLiveRoomSuc()
            : base(GameMsgType.MSG_S2C_CloseLiveRoomSuc)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CloseLiveRoomSuc();
        }
    }
}
