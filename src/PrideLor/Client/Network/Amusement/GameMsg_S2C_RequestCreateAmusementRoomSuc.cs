/*
 * Decodes a successful room creation; doDecode hands the whole body to AmusementRoomInfo, which
 * fills itself in place.
 */
namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_S2C_RequestCreateAmusementRoomSuc : GameMsgBase
    {
        /// <summary>
        /// Allocated with the message, so decoding never meets a null.
        /// </summary>
        public AmusementRoomInfo m_RoomInfo = new AmusementRoomInfo();

        public GameMsg_S2C_RequestCreateAmusementRoomSuc()
            : base(GameMsgType.MSG_S2C_CreateAmuseRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoomInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestCreateAmusementRoomSuc();
        }
    }
}
