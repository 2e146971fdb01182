/*
 * Decodes the answer to choosing a badge as three ushorts: the result, the badge and its effect.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to choosing the dance group's badge and badge effect; 0 is success.
    /// </summary>
    public class GameMsg_S2C_SelectDanceGroupTuanhuiResult : GameMsgBase
    {
        public ushort m_nResult;
        public ushort m_nBadge;
        public ushort m_nEffect;

        public GameMsg_S2C_SelectDanceGroupTuanhuiResult()
            : base(GameMsgType.MSG_S2C_SelectDanceGroupTuanhuiResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // All three fields are read in this fixed order on every message. Even when the result
            // is not 0, the badge and effect are still read.
            m_nResult = DataIn.GetUShort();
            m_nBadge = DataIn.GetUShort();
            m_nEffect = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SelectDanceGroupTuanhuiResult();
        }
    }
}
