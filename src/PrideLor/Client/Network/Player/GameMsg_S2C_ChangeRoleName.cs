/*
 * Decodes a rename result: a result byte, the role's uint ID, then the new name as a prefixed
 * string, read in that order.
 */
namespace PrideLor.Client.Network.Player
{
    public class GameMsg_S2C_ChangeRoleName : GameMsgBase
    {
        public byte m_nRes;
        public uint m_nRoleID;
        /// <summary>
        /// Starts empty, so it is never null before doDecode runs.
        /// </summary>
        public string m_strNewName = string.Empty;

        public GameMsg_S2C_ChangeRoleName()
            : base(GameMsgType.MSG_S2C_ChangeRoleNameResultNew)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRes = DataIn.GetByte();
            m_nRoleID = DataIn.GetUInt();
            m_strNewName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeRoleName();
        }
    }
}
