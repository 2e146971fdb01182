/*
 * Adds no fields and no decoding of its own, so the message type is all it carries. CreateMsg
 * returns a new instance.
 */
namespace PrideLor.Client.Network.Guide
{
    /// <summary>
    /// The teaching guide is complete.
    /// </summary>
    public class GameMsg_S2C_CompleteTeachGuideSec : GameMsgBase
    {
        public GameMsg_S2C_CompleteTeachGuideSec()
            : base(GameMsgType.MSG_S2C_CompleteTeachGuideSec)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CompleteTeachGuideSec();
        }
    }
}
