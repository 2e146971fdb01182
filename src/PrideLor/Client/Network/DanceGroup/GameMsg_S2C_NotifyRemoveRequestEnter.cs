/*
 * Carries the role id of a player whose request to join the dance group is gone. The id is read as
 * one unsigned int.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A request to join the dance group is gone.
    /// </summary>
    public class GameMsg_S2C_NotifyRemoveRequestEnter : GameMsgBase
    {
        public uint m_nRoleID;

        public GameMsg_S2C_NotifyRemoveRequestEnter()
            : base(GameMsgType.MSG_S2C_NotifyRemoveRequestEnter)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The id is the whole payload, and it is stored without any lookup.
            m_nRoleID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NotifyRemoveRequestEnter();
        }
    }
}
