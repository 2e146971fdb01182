/*
 * Decodes a pose made in a group amusement room: the id of the role that posed, as a uint, and the
 * pose id as one byte, so pose ids run from 0 to 255.
 */
namespace PrideLor.Client.Network.CatWalk
{
    public class GameMsg_S2C_GroupAmuse_PosedSuc : GameMsgBase
    {
        public uint m_nRoleID;
        public byte m_nPoseID;

        public GameMsg_S2C_GroupAmuse_PosedSuc()
            : base(GameMsgType.MSG_S2C_GroupAmuse_PosedSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_nPoseID = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GroupAmuse_PosedSuc();
        }
    }
}
