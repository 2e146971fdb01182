/*
 * Builds a client message carrying one TShowClothGroup. doEncode lets the group write its own
 * fields, so the wire layout is whatever TShowClothGroup.doEncode produces.
 */
namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Adds a new show outfit.
    /// </summary>
    public class GameMsg_C2S_TShow_InsertClothGroup : GameMsgBase
    {
        public TShowClothGroup m_clothGroup = new TShowClothGroup();

        public GameMsg_C2S_TShow_InsertClothGroup()
            : base(GameMsgType.MSG_C2S_TShow_InsertClothGroup)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            m_clothGroup.doEncode(DataOut);
            return true;
        }
    }
}
