using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// Opens the time capsule, in the way m_bOpenType names.
    /// </summary>
    public class AmusementActionParam_OpenTimeEgg : AmusementActionParam
    {
        public byte m_bOpenType;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.OpenTimeEgg; }
        }

        public override void doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_bOpenType);
        }

        public override void doDecode(NetReadBuffer DataIn)
        {
            m_bOpenType = DataIn.GetByte();
        }
    }
}
