namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A member has been made a rookie of the ceremony, or is no longer one; the player follows.
    /// </summary>
    public class GameMsg_S2C_SyncCeremonyRookie : GameMsgBase
    {
        public uint m_nRoleId;
        public bool m_bIsRookie;
        public CeremonyRoomPlayer m_PlayerInfo = new CeremonyRoomPlayer();

        public GameMsg_S2C_SyncCeremonyRookie()
            : base(GameMsgType.MSG_S2C_SyncCeremonyRookie)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleId = DataIn.GetUInt();
            m_bIsRookie = DataIn.GetBool();
            m_PlayerInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncCeremonyRookie();
        }
    }
}
