/*
 * Carries the id of the player who left the ceremony room. The id is read as one unsigned int.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Another player has left the ceremony room.
    /// </summary>
    public class GameMsg_S2C_OtherPlayerQuitCeremony : GameMsgBase
    {
        public uint m_nPlayerID;

        public GameMsg_S2C_OtherPlayerQuitCeremony()
            : base(GameMsgType.MSG_S2C_OtherPlayerQuitCeremony)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Only the id is sent; no other detail about the player comes with it.
            m_nPlayerID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_OtherPlayerQuitCeremony();
        }
    }
}
