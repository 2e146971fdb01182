/*
 * Server notice that an invitation code was bound; it carries no fields, and CreateMsg builds a
 * fresh instance for each one.
 */
namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The invitation code was bound.
    /// </summary>
    public class GameMsg_S2C_BindInvitationCodeSuc : GameMsgBase
    {
        public GameMsg_S2C_BindInvitationCodeSuc()
            : base(GameMsgType.MSG_S2C_BindInvitationCodeSuc)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_BindInvitationCodeSuc();
        }
    }
}
