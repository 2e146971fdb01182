using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// Stops the pose; the reply names the player.
    /// </summary>
    public class AmusementActionParam_StopPose : AmusementActionParam
    {
        public uint m_RoleID;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.StopPose; }
        }

        public override void doDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
        }
    }
}
