/*
 * Decodes the server's answer to renaming a cloth group: one group byte, then the new name and the
 * error key, each a length-prefixed UTF-8 string, read in that order.
 */
namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// A group's new name, or the tips key of why it was refused.
    /// </summary>
    public class GameMsg_S2C_UpdateClothGroupNameRes : GameMsgBase
    {
        public byte m_nUpdateGroup;
        public string m_strNewName = string.Empty;
        public string m_strError = string.Empty;

        public GameMsg_S2C_UpdateClothGroupNameRes()
            : base(GameMsgType.MSG_S2C_UpdateClothGroupNameRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // All three fields are read every time, whatever the outcome, so a body that ends
            // early throws EndOfStreamException and the message is dropped.
            m_nUpdateGroup = DataIn.GetByte();
            m_strNewName = DataIn.GetPerfixString();
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateClothGroupNameRes();
        }
    }
}
