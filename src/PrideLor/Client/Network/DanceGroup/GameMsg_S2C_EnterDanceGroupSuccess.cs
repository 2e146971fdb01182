/*
 * Carries the id of the dance group the main player has joined. The id is read as one unsigned
 * int.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The main player has joined a dance group.
    /// </summary>
    public class GameMsg_S2C_EnterDanceGroupSuccess : GameMsgBase
    {
        public uint m_nGroupID;

        public GameMsg_S2C_EnterDanceGroupSuccess()
            : base(GameMsgType.MSG_S2C_EnterDanceGroupSuccess)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The id is stored without any check, so even 0 passes through as sent.
            m_nGroupID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EnterDanceGroupSuccess();
        }
    }
}
