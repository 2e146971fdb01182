/*
 * Carries the details of the player who arrived, as a CeremonyRoomPlayer decoded in place.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Another player has come into the ceremony room.
    /// </summary>
    public class GameMsg_S2C_OtherPlayerEnterCeremony : GameMsgBase
    {
        public CeremonyRoomPlayer m_PlayerInfo = new CeremonyRoomPlayer();

        public GameMsg_S2C_OtherPlayerEnterCeremony()
            : base(GameMsgType.MSG_S2C_OtherPlayerEnterCeremony)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The player object decodes itself from the buffer. This method adds no reads of its
            // own and always reports success.
            m_PlayerInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_OtherPlayerEnterCeremony();
        }
    }
}
