/*
 * Sends a group index byte followed by the new name written with PutString. This message only
 * encodes.
 */
namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// Renames a cloth group.
    /// </summary>
    public class GameMsg_C2S_UpdateClothGroupName : GameMsgBase
    {
        public byte m_nUpdateGroup;
        public string m_strNewName = string.Empty;

        public GameMsg_C2S_UpdateClothGroupName()
            : base(GameMsgType.MSG_C2S_UpdateClothGroupName)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nUpdateGroup);
            // The name goes after the index, so the byte is read first on the other side.
            DataOut.PutString(m_strNewName);
            return true;
        }
    }
}
