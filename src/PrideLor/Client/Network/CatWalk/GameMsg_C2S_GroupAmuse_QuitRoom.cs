using PrideLor.Client.Common;
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Leaves the catwalk amusement room for where m_nQuitTo names.
    /// </summary>
    public class GameMsg_C2S_GroupAmuse_QuitRoom : GameMsgBase
    {
        public RoomQuitTo m_nQuitTo;

        public GameMsg_C2S_GroupAmuse_QuitRoom()
            : base(GameMsgType.MSG_C2S_GroupAmuse_QuitRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte((byte)m_nQuitTo);
            return true;
        }
    }
}
