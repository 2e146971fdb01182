/*
 * Builds a client message carrying one TShowClothGroup, encoded entirely by the group itself. Its
 * layout matches GameMsg_C2S_TShow_InsertClothGroup, and only the message type differs.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Replaces the clothes of a show outfit.
    /// </summary>
    public class GameMsg_C2S_TShow_UpdateClothGroup : GameMsgBase
    {
        public TShowClothGroup m_clothGroup = new TShowClothGroup();

        public GameMsg_C2S_TShow_UpdateClothGroup()
            : base(GameMsgType.MSG_C2S_TShow_UpdateClothGroup)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            m_clothGroup.doEncode(DataOut);
            return true;
        }
    }
}
