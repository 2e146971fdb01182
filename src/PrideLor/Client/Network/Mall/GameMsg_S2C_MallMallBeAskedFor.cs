namespace PrideLor.Client.Network.Mall
{
    /// <summary>
    /// Another player asks the player to buy a mall item for them: who asks.
    /// </summary>
    public class GameMsg_S2C_MallMallBeAskedFor : GameMsgBase
    {
        public uint nAskForRoleID;
        public string strAskForRoleName = string.Empty;

        public GameMsg_S2C_MallMallBeAskedFor()
            : base(GameMsgType.MSG_S2C_MALL_BEASKED)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            nAskForRoleID = DataIn.GetUInt();
            strAskForRoleName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_MallMallBeAskedFor();
        }
    }
}
