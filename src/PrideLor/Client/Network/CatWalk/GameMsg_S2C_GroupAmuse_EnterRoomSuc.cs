/*
 * Decodes a successful entry into a group amusement room; GroupAmuseRoomWholeInfo reads the entire
 * body itself.
 */
namespace PrideLor.Client.Network.CatWalk
{
    public class GameMsg_S2C_GroupAmuse_EnterRoomSuc : GameMsgBase
    {
        /// <summary>
        /// Allocated with the message, so doDecode can fill it in place.
        /// </summary>
        public GroupAmuseRoomWholeInfo m_wholeInfo = new GroupAmuseRoomWholeInfo();

        public GameMsg_S2C_GroupAmuse_EnterRoomSuc()
            : base(GameMsgType.MSG_S2C_GroupAmuse_CreateRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_wholeInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GroupAmuse_EnterRoomSuc();
        }
    }
}
