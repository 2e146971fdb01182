/*
 * Decodes a notice of vit from a friend: the friend's role id as a uint, the role name as a
 * length-prefixed UTF-8 string, and the amount as a signed int.
 */
namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// A friend gave the player vit.
    /// </summary>
    public class GameMsg_S2C_GiveVitToFriendNotice : GameMsgBase
    {
        public uint m_nRoleId;
        public string m_RoleName = string.Empty;
        public int m_nGetVitNum;

        public GameMsg_S2C_GiveVitToFriendNotice()
            : base(GameMsgType.MSG_S2C_GiveVitToFriendNotice)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleId = DataIn.GetUInt();
            m_RoleName = DataIn.GetPerfixString();
            // The amount is read last, so a body cut after the name throws EndOfStreamException
            // here and the whole message is dropped.
            m_nGetVitNum = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GiveVitToFriendNotice();
        }
    }
}
