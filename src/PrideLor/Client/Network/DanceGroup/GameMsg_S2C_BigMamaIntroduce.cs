/*
 * Holds the boss event's rules text, which doDecode reads from the incoming buffer with
 * GetPerfixString.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The boss event's rules text.
    /// </summary>
    public class GameMsg_S2C_BigMamaIntroduce : GameMsgBase
    {
        /// <summary>
        /// Starts as an empty string, so the field is not null before doDecode runs.
        /// </summary>
        public string m_strRule = string.Empty;

        public GameMsg_S2C_BigMamaIntroduce()
            : base(GameMsgType.MSG_S2C_BigMamaIntroduce)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strRule = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_BigMamaIntroduce();
        }
    }
}
