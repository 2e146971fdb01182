/*
 * Carries one new record, which DanceGroupRecordsInfo decodes from the buffer into a field created
 * with the message.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A new entry in the dance group's records.
    /// </summary>
    public class GameMsg_S2C_DanceGroupAddRecordsNotify : GameMsgBase
    {
        public DanceGroupRecordsInfo m_Record = new DanceGroupRecordsInfo();

        public GameMsg_S2C_DanceGroupAddRecordsNotify()
            : base(GameMsgType.MSG_S2C_DanceGroupAddRecordsNotify)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The record decodes itself, so its layout and length are set by DanceGroupRecordsInfo
            // and not by this method.
            m_Record.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupAddRecordsNotify();
        }
    }
}
