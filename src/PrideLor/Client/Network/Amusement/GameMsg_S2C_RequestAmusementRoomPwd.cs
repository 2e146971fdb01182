/*
 * Decodes the server's request for a room password: a single uint room id, stored in m_RoomId.
 */
namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_S2C_RequestAmusementRoomPwd : GameMsgBase
    {
        /// <summary>
        /// An unsigned 32-bit value, the same type as m_RoomId in the enter request, so the two
        /// compare without conversion.
        /// </summary>
        public uint m_RoomId;

        public GameMsg_S2C_RequestAmusementRoomPwd()
            : base(GameMsgType.MSG_S2C_AmuseRoomRequirePwd)
        {
        }

        /// <summary>
        /// The locked room the player tried to enter.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoomId = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestAmusementRoomPwd();
        }
    }
}
