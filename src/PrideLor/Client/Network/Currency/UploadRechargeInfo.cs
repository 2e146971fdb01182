/*
 * Splits a logged charge string into order id, money and phone OS, and writes those three to the
 * stream as a string, a signed int and a byte.
 */
namespace PrideLor.Client.Network.Currency
{
    /// <summary>
    /// A charge as the store logged it: "order&amp;@&amp;money&amp;@&amp;phoneOS".
    /// </summary>
    public class UploadRechargeInfo
    {
        public string m_strOrderID = string.Empty;
        public int m_nMoney;
        public byte m_nPhoneOS;

        public void Parse(string info)
        {
            // Split always returns at least one element for a non-null string, so parts[0] exists;
            // a null info throws here.
            string[] parts = info.Split(new string[] { "&@&" }, System.StringSplitOptions.None);
            m_strOrderID = parts[0];
            // With only one part, such as "A1", money and OS keep whatever values they held
            // before.
            if (parts.Length > 1)
            {
                // A part that does not parse sets the field to 0, so "A1&@&x" gives money 0.
                int.TryParse(parts[1], out m_nMoney);
            }
            if (parts.Length > 2)
            {
                byte.TryParse(parts[2], out m_nPhoneOS);
            }
        }

        public void doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutString(m_strOrderID);
            DataOut.PutInt(m_nMoney);
            DataOut.PutByte(m_nPhoneOS);
        }
    }
}
