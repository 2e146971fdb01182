/*
 * Sends only the chosen cloth group's index as one byte. doEncode writes it, and this message has
 * no decoding side.
 */
namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// Asks to wear another cloth group.
    /// </summary>
    public class GameMsg_C2S_SelectClothGroup : GameMsgBase
    {
        public byte m_nSelectGroup;

        public GameMsg_C2S_SelectClothGroup()
            : base(GameMsgType.MSG_C2S_SelectClothGroup)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nSelectGroup);
            return true;
        }
    }
}
