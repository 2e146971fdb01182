/*
 * Decodes a single bool from the server saying whether Recompenstate is open, stored in m_bIsOpen,
 * which is false until decoded.
 */
namespace PrideLor.Client.Network.Activity
{
    public class GameMsg_S2C_SyncRecompenstateData : GameMsgBase
    {
        public bool m_bIsOpen;

        public GameMsg_S2C_SyncRecompenstateData()
            : base(GameMsgType.MSG_S2C_SyncRecompenstateData)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bIsOpen = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncRecompenstateData();
        }
    }
}
