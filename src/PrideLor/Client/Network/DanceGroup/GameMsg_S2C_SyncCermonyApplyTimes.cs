/*
 * Carries how many ceremonies the group has applied for today. The number is read as one int.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// How many ceremonies the player's group has applied for today.
    /// </summary>
    public class GameMsg_S2C_SyncCermonyApplyTimes : GameMsgBase
    {
        public int m_nCeremonyApplyCount;

        public GameMsg_S2C_SyncCermonyApplyTimes()
            : base(GameMsgType.MSG_S2C_SyncCermonyApplyTimes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The value is stored as a signed int exactly as sent, and the read always reports
            // success.
            m_nCeremonyApplyCount = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncCermonyApplyTimes();
        }
    }
}
