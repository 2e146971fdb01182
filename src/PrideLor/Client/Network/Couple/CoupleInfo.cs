/*
 * Decodes a partner record in a fixed order: partner id and name, married flag, intimacy, title
 * byte, couple and wedding dates, the love declaration, then m_nSmallRoleId.
 */
namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// The main player's partner: who, since when, how close, and the wedding if there was one.
    /// </summary>
    public class CoupleInfo
    {
        public uint m_CoupleRoleId;
        public string m_CoupleName = string.Empty;
        public bool m_HasMarried;
        public uint m_Intimacy;
        public byte m_CoupleTitle;
        public uint m_CoupleDate;
        public uint m_WeddingDate;
        public string m_LoveDeclaration = string.Empty;
        public uint m_nSmallRoleId;

        /// <summary>
        /// Spelled DoDecode with a capital D, unlike the messages' doDecode, so callers must use
        /// this name.
        /// </summary>
        public void DoDecode(NetReadBuffer DataIn)
        {
            m_CoupleRoleId = DataIn.GetUInt();
            m_CoupleName = DataIn.GetPerfixString();
            m_HasMarried = DataIn.GetBool();
            m_Intimacy = DataIn.GetUInt();
            m_CoupleTitle = DataIn.GetByte();
            m_CoupleDate = DataIn.GetUInt();
            // Read whether or not m_HasMarried is set, because its place in the stream is fixed.
            m_WeddingDate = DataIn.GetUInt();
            m_LoveDeclaration = DataIn.GetPerfixString();
            m_nSmallRoleId = DataIn.GetUInt();
        }
    }
}
