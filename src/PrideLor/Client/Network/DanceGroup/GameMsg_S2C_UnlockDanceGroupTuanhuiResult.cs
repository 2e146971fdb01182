/*
 * Decodes the answer to unlocking a badge as two ushorts: the result, then the badge.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to unlocking a dance group badge; 0 is success.
    /// </summary>
    public class GameMsg_S2C_UnlockDanceGroupTuanhuiResult : GameMsgBase
    {
        public ushort m_nResult;
        public ushort m_nBadge;

        public GameMsg_S2C_UnlockDanceGroupTuanhuiResult()
            : base(GameMsgType.MSG_S2C_UnlockDanceGroupTuanhuiResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The badge is read even when the result is not 0, so both fields are always present
            // in the data.
            m_nResult = DataIn.GetUShort();
            m_nBadge = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UnlockDanceGroupTuanhuiResult();
        }
    }
}
