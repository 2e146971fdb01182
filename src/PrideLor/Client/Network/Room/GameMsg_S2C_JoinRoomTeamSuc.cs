/*
 * Server reply for a room team join whose body is a single byte naming the team. CreateMsg hands
 * out a blank instance, and doDecode fills it and always returns true.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The team the player joined.
    /// </summary>
    public class GameMsg_S2C_JoinRoomTeamSuc : GameMsgBase
    {
        public byte m_TeamType;

        public GameMsg_S2C_JoinRoomTeamSuc()
            : base(GameMsgType.MSG_S2C_JoinRoomTeamSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_TeamType = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_JoinRoomTeamSuc();
        }
    }
}
