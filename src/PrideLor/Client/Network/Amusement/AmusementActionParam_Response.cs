using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The answer to a device invite: the inviter, the item and whether it was accepted.
    /// </summary>
    public class AmusementActionParam_Response : AmusementActionParam
    {
        public uint m_RoleID;
        public int m_ItemIndex;
        public bool m_Accept;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.ResponseDevice; }
        }

        public override void doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleID);
            DataOut.PutInt(m_ItemIndex);
            DataOut.PutBool(m_Accept);
        }

        public override void doDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
            m_ItemIndex = DataIn.GetInt();
            m_Accept = DataIn.GetBool();
        }
    }
}
