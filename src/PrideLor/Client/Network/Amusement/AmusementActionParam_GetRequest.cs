/*
 * Reads the reply for a RequestDevice action: the asking role's ID, name and an item index, in
 * that order; it sends nothing, as doEncode is inherited empty.
 */
using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    public class AmusementActionParam_GetRequest : AmusementActionParam
    {
        public uint m_RoleID;
        public string m_RoleName = string.Empty;
        public int m_ItemIndex;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.RequestDevice; }
        }

        public override void doDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
            m_RoleName = DataIn.GetPerfixString();
            m_ItemIndex = DataIn.GetInt();
        }
    }
}
