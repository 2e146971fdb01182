/*
 * Server result of setting the default-cloth state: an error string is read first, then the
 * resulting flag. Both are read on every decode, whether the string is empty or not.
 */
namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_SetDefaultClothStateRes : GameMsgBase
    {
        public string m_strError = string.Empty;
        public bool m_bUseDefaultCloth;

        public GameMsg_S2C_SetDefaultClothStateRes()
            : base(GameMsgType.MSG_S2C_SetDefaultClothStateRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            m_bUseDefaultCloth = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SetDefaultClothStateRes();
        }
    }
}
