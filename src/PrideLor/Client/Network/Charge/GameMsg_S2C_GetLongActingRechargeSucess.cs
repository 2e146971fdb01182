/*
 * Declares no fields and no doDecode, so the message type alone carries the news; CreateMsg
 * returns a fresh instance.
 */
namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// The long-acting recharge reward was taken.
    /// </summary>
    public class GameMsg_S2C_GetLongActingRechargeSucess : GameMsgBase
    {
        public GameMsg_S2C_GetLongActingRechargeSucess()
            : base(GameMsgType.MSG_S2C_GetLongActingRechargeSucess)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetLongActingRechargeSucess();
        }
    }
}
