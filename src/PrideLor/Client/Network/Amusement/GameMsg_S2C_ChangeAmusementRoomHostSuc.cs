namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The host role passed on: the old host, the new one and the room password it gets.
    /// </summary>
    public class GameMsg_S2C_ChangeAmusementRoomHostSuc : GameMsgBase
    {
        public uint m_OldHostID;
        public uint m_NewHostID;
        public string m_RoomPwd = string.Empty;

        public GameMsg_S2C_ChangeAmusementRoomHostSuc()
            : base(GameMsgType.MSG_S2C_AmusePromoteHostSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_OldHostID = DataIn.GetUInt();
            m_NewHostID = DataIn.GetUInt();
            m_RoomPwd = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeAmusementRoomHostSuc();
        }
    }
}
