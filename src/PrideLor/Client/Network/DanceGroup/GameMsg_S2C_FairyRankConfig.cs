/*
 * Carries the fairy land rank rules as one string, read with GetPerfixString.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The fairy land rank rules text.
    /// </summary>
    public class GameMsg_S2C_FairyRankConfig : GameMsgBase
    {
        /// <summary>
        /// Unlike most of the text fields in these messages, this one starts as null. It stays null
        /// until doDecode runs.
        /// </summary>
        public string m_strRule;

        public GameMsg_S2C_FairyRankConfig()
            : base(GameMsgType.MSG_S2C_FAIRYLAND_RANK_CONFIG)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strRule = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FairyRankConfig();
        }
    }
}
