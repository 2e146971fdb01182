/*
 * Builds the client request to enter the catwalk. It has no fields and does not override doEncode,
 * so it uses the base class's encoding.
 */
namespace PrideLor.Client.Network.CatWalk
{
    public class GameMsg_C2S_TShow_Enter : GameMsgBase
    {
        public GameMsg_C2S_TShow_Enter()
            : base(GameMsgType.MSG_C2S_TShow_Enter)
        {
        }
    }
}
