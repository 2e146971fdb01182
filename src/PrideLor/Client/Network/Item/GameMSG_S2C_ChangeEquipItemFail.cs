/*
 * Reports a failed equip change as a one-byte error code, not as text. doDecode reads it into
 * m_nError and always returns true.
 */
namespace PrideLor.Client.Network.Item
{
    public class GameMSG_S2C_ChangeEquipItemFail : GameMsgBase
    {
        public byte m_nError;

        public GameMSG_S2C_ChangeEquipItemFail()
            : base(GameMsgType.MSG_S2C_ChangeEquipItemFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMSG_S2C_ChangeEquipItemFail();
        }
    }
}
