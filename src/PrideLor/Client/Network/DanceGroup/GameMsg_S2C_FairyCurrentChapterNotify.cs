/*
 * Carries the id of the fairy land level the group has reached. The id is read as one int.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The level the group has reached in the fairy land.
    /// </summary>
    public class GameMsg_S2C_FairyCurrentChapterNotify : GameMsgBase
    {
        public int m_nCurLevelId;

        public GameMsg_S2C_FairyCurrentChapterNotify()
            : base(GameMsgType.MSG_S2C_FAIRYLandCurrentChapterNotify)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The id is stored exactly as sent, with no range check.
            m_nCurLevelId = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FairyCurrentChapterNotify();
        }
    }
}
