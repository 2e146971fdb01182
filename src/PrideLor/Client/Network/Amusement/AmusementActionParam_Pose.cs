using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// A pose: the request names the pose, the reply also the player.
    /// </summary>
    public class AmusementActionParam_Pose : AmusementActionParam
    {
        public uint m_RoleID;
        public byte m_PoseAniID;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.Pose; }
        }

        public override void doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_PoseAniID);
        }

        public override void doDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
            m_PoseAniID = DataIn.GetByte();
        }
    }
}
