/*
 * Decodes one stage as an index byte and an activation flag, two bytes in all.
 */
namespace PrideLor.Client.Network.Lantern
{
    public class LanternZoneStageInfo
    {
        public byte m_StageIndex;
        public bool m_IsActived;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_StageIndex = DataIn.GetByte();
            m_IsActived = DataIn.GetBool();
        }
    }
}
