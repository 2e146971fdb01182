namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// A guest left the amusement room: who, the host after it, and the room password the host gets.
    /// </summary>
    public class GameMsg_S2C_QuitAmusementPlayer : GameMsgBase
    {
        public uint m_QuitPlayerId;
        public uint m_NewHostId;
        public string m_Passward = string.Empty;

        public GameMsg_S2C_QuitAmusementPlayer()
            : base(GameMsgType.MSG_S2C_AmuseQuitPlayer)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_QuitPlayerId = DataIn.GetUInt();
            m_NewHostId = DataIn.GetUInt();
            m_Passward = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuitAmusementPlayer();
        }
    }
}
