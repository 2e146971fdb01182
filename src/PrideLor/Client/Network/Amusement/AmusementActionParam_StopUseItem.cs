using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// Leaves the device item; the reply names the player who left.
    /// </summary>
    public class AmusementActionParam_StopUseItem : AmusementActionParam
    {
        public uint m_RoleID;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.LeaveDevice; }
        }

        public override void doDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
        }
    }
}
