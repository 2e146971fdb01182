/*
 * Sends one store-logged charge record to the server, with the record's own encoding as the whole
 * message body.
 */
namespace PrideLor.Client.Network.Currency
{
    /// <summary>
    /// Sends the server a charge the store logged.
    /// </summary>
    public class GameMsg_UploadChargeInfo : GameMsgBase
    {
        public UploadRechargeInfo m_UploadRechargeInfo = new UploadRechargeInfo();

        public GameMsg_UploadChargeInfo()
            : base(GameMsgType.MSG_C2S_UploadChargeInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // The body is exactly what UploadRechargeInfo.doEncode writes; this method returns
            // true regardless.
            m_UploadRechargeInfo.doEncode(DataOut);
            return true;
        }
    }
}
